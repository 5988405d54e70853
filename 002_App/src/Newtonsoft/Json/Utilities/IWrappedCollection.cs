using System.Collections;

#pragma warning disable 1591

namespace Newtonsoft.Json.Utilities
{
  internal interface IWrappedCollection : IList, ICollection, IEnumerable
  {
    object UnderlyingCollection { get; }
  }
}
