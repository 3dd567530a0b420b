// Stand-in for WPF's UIElementCollection (PresentationFramework), which Mono lacks (tests under Mono only).
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Controls
{
    /// <summary>
    /// Unlike WPF's collection, this one has no parent element.
    /// </summary>
    public class UIElementCollection : IEnumerable
    {
        private readonly List<UIElement> items = new List<UIElement>();

        public int Count { get { return items.Count; } }

        /// <summary>
        /// Accepts null, unlike WPF, whose Add throws.
        /// </summary>
        public int Add(UIElement element)
        {
            items.Add(element);
            return items.Count - 1;
        }

        public void Remove(UIElement element)
        {
            items.Remove(element);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
