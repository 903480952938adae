using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>
    /// A URL and its query parameters, to set parameters and get the URL back.
    /// </summary>
    public sealed class QueryString
    {
        private readonly string _baseUrl;
        private readonly string _fragment;
        private readonly List<KeyValuePair<string, string>> _parameters = new();

        public QueryString()
            : this(string.Empty)
        {
        }

        public QueryString(string url)
        {
            url ??= string.Empty;

            var hash = url.IndexOf('#');
            _fragment = hash >= 0 ? url.Substring(hash) : string.Empty;
            if (hash >= 0) url = url.Substring(0, hash);

            var question = url.IndexOf('?');
            _baseUrl = question >= 0 ? url.Substring(0, question) : url;
            if (question < 0) return;

            foreach (var pair in url.Substring(question + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                var name = Uri.UnescapeDataString((equals >= 0 ? pair.Substring(0, equals) : pair).Replace('+', ' '));
                var value = equals >= 0 ? Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' ')) : string.Empty;
                _parameters.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        /// <summary>
        /// Sets the parameter (replacing one of the same name, case-insensitive) and returns this.
        /// </summary>
        public QueryString SetParameter(string name, object value)
        {
            _parameters.RemoveAll(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
            _parameters.Add(new KeyValuePair<string, string>(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty));
            return this;
        }

        /// <summary>
        /// The whole URL with its (encoded) parameters.
        /// </summary>
        public string AllUrl
        {
            get
            {
                if (_parameters.Count == 0) return _baseUrl + _fragment;

                return _baseUrl + @"?" +
                       string.Join(@"&", _parameters.Select(p => Uri.EscapeDataString(p.Key) + @"=" + Uri.EscapeDataString(p.Value))) +
                       _fragment;
            }
        }

        public override string ToString() => AllUrl;
    }
}
