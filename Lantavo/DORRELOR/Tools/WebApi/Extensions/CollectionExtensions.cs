/*
 * Compares two collections for equal content: CompareLists ignores order and counts how often each
 * item occurs, while ValueEqualsItemWise pairs items by position and judges each pair with a
 * delegate from the caller. The two-argument delegate overload wraps its comparer into the
 * three-argument form and forwards to the other overload with ignoreId set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;


#nullable enable
namespace DORRELOR.Tools.WebApi.Extensions
{
    public static class CollectionExtensions
    {
        public static bool CompareLists<T>(IList<T> firstCollection, IList<T> secondCollection)
        {
            // Null on either side or differing lengths give false before any counting starts.
            if (firstCollection is null || secondCollection is null || firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            if (firstCollection.Count is 0)
            {
                return true;
            }

            // Counts how often each item of the first list occurs, using the default equality of
            // T; the second list then uses up these counts. Example: [a,a,b] gives {a:2,b:1};
            // [a,b,a] removes both keys and returns true, while [a,b,b] finds no b left on its
            // third item and returns false.
            Dictionary<T, int> diff = new Dictionary<T, int>();

            for (int i = 0; i < firstCollection.Count; i++)
            {
                if (!diff.TryGetValue(firstCollection[i], out var diffItem))
                {
                    diff.Add(firstCollection[i], 1);

                    continue;
                }

                diff[firstCollection[i]] = diffItem + 1;
            }

            for (int i = 0; i < secondCollection.Count; i++)
            {
                if (!diff.TryGetValue(secondCollection[i], out var diffItem))
                {
                    return false;
                }

                diffItem--;

                // A key whose count reaches zero is removed, so any further equal item in the
                // second list misses the lookup and fails.
                if (diffItem <= 0)
                {
                    diff.Remove(secondCollection[i]);

                    continue;
                }

                diff[secondCollection[i]] = diffItem;
            }

            return diff.Count <= 0;
        }

        public static bool ValueEqualsItemWise<T>(
          this System.Collections.Generic.ICollection<T> collection,
          System.Collections.Generic.ICollection<T> other,
          Func<T, T, bool> valueEquals)
        {
            Func<T?, T?, bool, bool>? valueEqualsLocal = null;
            // A null delegate is passed on as null, so the other overload throws
            // ArgumentNullException for it.
            if (valueEquals is not null)
            {
                valueEqualsLocal = (T? x, T? y, bool z) => valueEquals(x, y);
            }
            return collection.ValueEqualsItemWise(other, valueEqualsLocal, true);
        }

        public static bool ValueEqualsItemWise<T>(
          this System.Collections.Generic.ICollection<T> collection,
          System.Collections.Generic.ICollection<T> other,
          Func<T, T, bool, bool> valueEquals,
          bool ignoreId)
        {
            if (collection is null)
            {
                throw new ArgumentNullException(nameof(collection));
            }
            if (valueEquals is null)
            {
                throw new ArgumentNullException(nameof(valueEquals));
            }
            if (other is null)
            {
                return false;
            }
            if (object.ReferenceEquals(collection, other))
            {
                return true;
            }
            if (collection.Count != other.Count)
            {
                return false;
            }
            for (int index = 0; index < collection.Count; ++index)
            {
                // A null item in this collection matches only a null at the same index; otherwise
                // valueEquals is called even when the other item is null, so the delegate must
                // accept that.
                if (object.ReferenceEquals(collection.ElementAt<T>(index), null) ? !object.ReferenceEquals(other.ElementAt<T>(index), null) : !valueEquals(collection.ElementAt<T>(index), other.ElementAt<T>(index), ignoreId))
                    return false;
            }
            return true;
        }
    }
}
