/*
 * Hands out one PurchasedItem per key from a cache held by a single instance created through
 * SingletonBase. Repeated requests for the same key return the same object, so all callers share
 * its state.
 */
using System.Collections;
using UnityEngine;

namespace DallaVo
{
    /// <summary>
    /// This is not a Unity component, so the inspector fields keep their initializer values unless
    /// code changes them.
    /// </summary>
    public sealed class ShopController : SingletonBase<ShopController>
    {
        #region Unity inspector

        public bool loadItemsOnStartUp = true;
        public int numberOfItems = 10;

        #endregion

        private bool populated;
        private Hashtable items;

        private ShopController()
        {
            // Field initializers run before this body, so with the default of true the cache is
            // built during construction.
            if(loadItemsOnStartUp)
            {
                populate();   
            }
        }

        #region Methods

        private void populate()
        {
            if(populated)
            {
                return;
            }
            
            populated = true;
            
            items = null;
                    
            if(items == null)
            {
                items = new Hashtable(numberOfItems);
            }
        }
		
		public PurchasedItem purchasedItem(string value)
		{
			if (!loadItemsOnStartUp)
			{
				populate();
			}

            PurchasedItem item = null;
			if (!items.ContainsKey(value))
			{
                item = new PurchasedItem(value);
				items.Add(value, item);
			}
			else
			{
				item = (PurchasedItem)items[value];
			}

			return item;
		}		
		
        #endregion
    }
}
