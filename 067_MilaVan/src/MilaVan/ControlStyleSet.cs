/*
 * Defines dictionaries keyed by field name for header styles and for the chosen control types.
 */
namespace MilaVan
{
    using System.Collections.Generic;

    public class ControlStyleSet: System.Collections.Generic.Dictionary<string, ControlStyle>
    {
        /// <summary>
        /// Hides Dictionary.Add so that a repeated key overwrites instead of throwing. This only
        /// applies when the call goes through a ControlStyleSet reference.
        /// </summary>
        public new void Add(string key, ControlStyle CS)
        {
            if (this.ContainsKey(key))
            {
                this[key] = CS;
            }
            else
            {
                base.Add(key, CS);
            }
        }
    }

    public class ChoseControl : System.Collections.Generic.Dictionary<string, ControlType>
    {
    }
}
