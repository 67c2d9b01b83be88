/*
 * Keeps a value together with the value it started from, so callers can tell whether it was
 * edited. InitValue sets both, the Value setter changes only the current one, and IsDirty compares
 * the two.
 */
namespace BELTARIA.Agent.Console.Views.RSPForm
{
    internal class ChangeNotify<T>
    {
        private T origValue;
        private T currentValue;

        public ChangeNotify()
        {

        }

        public void InitValue(T origval)
        {
            this.origValue = origval;
            this.currentValue = this.origValue;
        }

        public T Value
        {
            get
            {
                return this.currentValue;
            }

            set
            {
                this.currentValue = value;
            }
        }

        public bool IsDirty
        {
            get
            {
                // object.Equals treats two nulls as equal, and setting a value back to its
                // original clears the dirty state.
                return object.Equals(this.origValue, this.currentValue) == false;
            }
        }
    }
}
