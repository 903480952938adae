namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>
    /// Holds a value so that it can be handed on and changed by reference (in closures, events,
    /// lists of references).
    /// </summary>
    public sealed class Ref<T>
    {
        public Ref()
        {
        }

        public Ref(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
