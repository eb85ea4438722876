/*
 * Mirrors one shop item's quantity, purchased flag, selected flag and id in PlayerPrefs, under
 * keys built from "ShopControllerItem_" plus the item key. The constructor loads all four values.
 * Each property setter writes its value straight back, so no separate save call is needed.
 */
using UnityEngine;

namespace DallaVo
{
    public class PurchasedItem
    {
        private bool _dirty;
        private float _quantity;
        private bool _purchased;
        private bool _selected;
        private int _id;
        private string purchasedItemkey;

        public PurchasedItem(string key)
        {
            // For key "bomb" the prefix is ShopControllerItem_bomb, giving keys such as
            // ShopControllerItem_bomb_Quantity.
            purchasedItemkey = string.Format("ShopControllerItem_{0}", key);
            _quantity = PlayerPrefs.GetFloat(string.Format("{0}_Quantity", purchasedItemkey));
            // Flags are stored as 1 or 0. Absent keys read as 0, so a new item starts unpurchased
            // and unselected, with quantity 0 and id 0.
            _purchased = PlayerPrefs.GetInt(string.Format("{0}_Purchased", purchasedItemkey)) > 0 ? true : false;
            _selected = PlayerPrefs.GetInt(string.Format("{0}_Selected", purchasedItemkey)) > 0 ? true : false;
            _id = PlayerPrefs.GetInt(string.Format("{0}_Id", purchasedItemkey));
        }

        public bool dirty
        {
            get { return _dirty; }
            // Assignments are ignored; _dirty changes only through the quantity setter and
            // SaveQuantity.
            set { }
        }

        public float quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                // SaveQuantity, called next, writes the float and clears the flag again before the
                // setter returns.
                _dirty = true;
                SaveQuantity();
            }
        }

        public bool purchased
        {
            get { return _purchased; }
            set
            {
                _purchased = value;
                int purchasedInt = _purchased ? 1 : 0;
                PlayerPrefs.SetInt(string.Format("{0}_Purchased", purchasedItemkey), purchasedInt);
            }
        }

        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                int selectedInt = _selected ? 1 : 0;
                PlayerPrefs.SetInt(string.Format("{0}_Selected", purchasedItemkey), selectedInt);
            }
        }

        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                PlayerPrefs.SetInt(string.Format("{0}_Id", purchasedItemkey), _id);
            }
        }

        #region Methods

        public void SaveQuantity()
        {
            PlayerPrefs.SetFloat(string.Format("{0}_Quantity", purchasedItemkey), _quantity);
            _dirty = false;
        }

        #endregion
    }
}
