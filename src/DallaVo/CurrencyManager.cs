/*
 * Keeps a single coin balance in static memory. The balance is loaded lazily from DataAccess on
 * first use and written back through DataAccess after every successful change. Every public method
 * calls the loader first, so callers need no setup call.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace DallaVo {
    public static class CurrencyManager
    {
        /// <summary>
        /// Set once the stored value has been read, so later calls keep using the in-memory balance
        /// instead of rereading storage.
        /// </summary>
        private static bool retrievedCurrency;
		private static int currencyAmount = 0;
    
        private static void GetCurrencyFromDataSource()
        {
            if(!retrievedCurrency)
            {
                currencyAmount = DataAccess.getSecureInt("CurrencyManager_Currency");
                retrievedCurrency = true;
            }
        }
        
        public static void AddCurrency(int currency)
        {
            GetCurrencyFromDataSource();
            currencyAmount += currency;
            DataAccess.setSecureInt("CurrencyManager_Currency", currencyAmount);
        }
    
        public static void RemoveCurrency(int currency)
        {
            GetCurrencyFromDataSource();    
            // A removal that would take the balance below zero is skipped silently: with 100 held,
            // removing 150 gives -50, so nothing changes and nothing is saved.
            if ((currencyAmount - currency) >= 0)
            {
                currencyAmount = currencyAmount - currency;
                DataAccess.setSecureInt("CurrencyManager_Currency", currencyAmount);   
            }
        }
        
        public static int GetCurrency()
        {
            GetCurrencyFromDataSource();
            return currencyAmount;
        }
        
        public static bool CanSpendCurrency(int currency)
        {
            GetCurrencyFromDataSource();
            if ((currencyAmount - currency) >= 0)
            {
               return true;
            }
            
            return false;
        }
    }
}
