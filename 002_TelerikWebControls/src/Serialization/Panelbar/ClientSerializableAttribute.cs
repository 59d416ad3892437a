/*
 * Attribute holding two read-only settings fixed at construction: whether to render a value even
 * when it is the default, and an optional property name.
 */
using System;

namespace Telerik.WebControls.Serialization.Panelbar
{
    internal class ClientSerializableAttribute : Attribute
    {
        private bool _renderIfDefault;
        private string _propertyName;

        public bool RenderDefault
        {
            get { return _renderIfDefault; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>
        /// Settings that are not given default to false and an empty name, and the one-argument
        /// constructors chain here first.
        /// </summary>
        public ClientSerializableAttribute()
        {
			_renderIfDefault = false;
            _propertyName = String.Empty;
        }

        public ClientSerializableAttribute(bool renderIfDefault)
            : this()
        {
            _renderIfDefault = renderIfDefault;
        }

        public ClientSerializableAttribute(string propertyName)
            : this()
        {
            _propertyName = propertyName;
        }

        /// <summary>
        /// Sets both values directly instead of chaining.
        /// </summary>
        public ClientSerializableAttribute(string propertyName, bool renderIfDefault)
        {
            _propertyName = propertyName;
            _renderIfDefault = renderIfDefault;
        }
    }
}
