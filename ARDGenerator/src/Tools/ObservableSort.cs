/*
 * Adds an in-place insertion sort to an observable collection, working directly on the underlying
 * Items list; the parameterless Sort uses the element type's default comparer.
 */
using System;
using System.Collections.Generic;

namespace ARDGenerator.Tools
{
    public class ObservableSort<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {       
        public void Sort()
        {
            this.Sort(Comparer<T>.Default);
        }

        public void Sort(IComparer<T> comparer)
        {
            for (int i = 1; i < this.Count; i++)
            {
                T temp = this.Items[i];
                int j = i;
                
                // Shifting stops at the first element not greater than temp, so equal elements
                // keep their relative order.
                while (j > 0 && comparer.Compare(this.Items[j - 1], temp) > 0)
                {
                    this.Items[j] = this.Items[j - 1];                
                    j--;
                }
                
                this.Items[j] = temp;
        }
    }
    }
}
