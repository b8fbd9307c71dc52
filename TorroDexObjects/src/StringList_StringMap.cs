/*
 * Wraps List<string> and HashSet<string> as collection contracts whose elements serialize as
 * string_item. Static helpers convert to and from the plain types.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {

    [CollectionDataContract(ItemName = "string_item", Namespace = "")]
    public class StringList : List<string> {

        /// <summary>
        /// A null input yields a new empty list; otherwise the same instance is returned, not a
        /// copy.
        /// </summary>
        public static List<string> To(StringList d) {
            if (d == null)
                return new List<string>();
            return d;
        }

        /// <summary>
        /// Copies every element into a new StringList. d must not be null, since foreach over null
        /// throws.
        /// </summary>
        public static StringList From(List<string> d) {
            StringList t = new StringList();
            foreach (var v in d) {
                t.Add(v);
            }
            return t;
        }
    }

    [CollectionDataContract(ItemName = "string_item", Namespace = "")]
    public class StringMap : HashSet<string> {

        /// <summary>
        /// Returns the same instance; null stays null.
        /// </summary>
        public static HashSet<string> To(StringMap d) {
            return d;
        }

        public static StringMap From(HashSet<string> d) {
            StringMap t = new StringMap();
            foreach (var v in d) {
                t.Add(v);
            }
            return t;
        }
    }
}
