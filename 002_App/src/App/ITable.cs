/*
 * A collection that can also be walked as key and value pairs through a dictionary enumerator.
 */
using System.Collections;

namespace App
{
    public interface ITable : ICollection
    {
        IDictionaryEnumerator getDictionaryEnumerator();
    }
}
