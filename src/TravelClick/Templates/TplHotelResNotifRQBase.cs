using System;
using System.Security;
using System.Text;

namespace SelleTo.TravelClick.Templates
{
    /// <summary>
    /// Base of the preprocessed templates: Execute writes the message, GenerateString returns it.
    /// Values given to Write are escaped for XML; literals are written as they are.
    /// </summary>
    public abstract class TplHotelResNotifRQBase
    {
        private readonly StringBuilder output = new StringBuilder();

        public abstract void Execute();

        public void WriteLiteral(string text)
        {
            output.Append(text);
        }

        public void Write(object value)
        {
            output.Append(SecurityElement.Escape(Convert.ToString(value)));
        }

        /// <summary>
        /// Each value is a tuple of (prefix, value, isLiteral), written between the prefix and the
        /// suffix of the attribute.
        /// </summary>
        public void WriteAttribute(string name, string prefix, string suffix, params Tuple<string, object, bool>[] values)
        {
            output.Append(prefix);
            foreach (var value in values)
            {
                output.Append(value.Item1);
                if (value.Item3)
                {
                    output.Append(value.Item2);
                }
                else
                {
                    Write(value.Item2);
                }
            }
            output.Append(suffix);
        }

        public string GenerateString()
        {
            output.Clear();
            Execute();
            return output.ToString();
        }
    }
}
