/*
 * Serializable record pairing a row number and column name with an EncryptString value.
 */
using System;

namespace App
{
    [Serializable]
    public class EncryptTableKeyValue
    {
        public int row;
        public string column;
        public EncryptString value;
    }

}
