/*
 * Pairs display text with a typed value; text defaults to empty.
 */
using Amazon;

namespace CloudPilotStation.Utils
{
    class ComboItem<T>
    {
        public string Text { get; set; } = "";
        public T Value { get; set; }
    }
}
