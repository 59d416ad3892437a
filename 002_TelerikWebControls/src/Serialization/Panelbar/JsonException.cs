/*
 * Exception carrying only a message, passed unchanged to the base Exception.
 */
using System;

namespace Telerik.WebControls.Serialization.Panelbar
{
    internal class JsonException : Exception
    {
        public JsonException(string errorMessage)
            : base(errorMessage)
        { }
    }
}
