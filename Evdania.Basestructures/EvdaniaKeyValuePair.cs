namespace Evdania.Basestructures
{
    /// <summary>
    /// Schlüssel und Wert, beide änderbar (z. B. Zeitpunkt und Niederschlag)
    /// </summary>
    public class EvdaniaKeyValuePair<TKey, TValue>
    {
        public EvdaniaKeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}
