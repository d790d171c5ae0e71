using System;

namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    /// <summary>
    /// Placeholder for a web address that must be a well-formed absolute http or https URL.
    /// </summary>
    public class UrlAddressConfiguration
        : TextConfiguration
    {
        #region Properties
        public override string Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                // A trailing slash is added so callers can append a path directly, e.g.
                // "http://localhost/dnn" becomes "http://localhost/dnn/".
                if (!string.IsNullOrEmpty(value) && !value.EndsWith("/"))
                    value += "/";

                base.Value = value;
            }
        }

        public override bool IsValid
        {
            get
            {
                bool isValid = base.IsValid;
                if (isValid && !string.IsNullOrEmpty(this.Value))
                {
                    Uri uri;
                    isValid = Uri.IsWellFormedUriString(this.Value, UriKind.Absolute)
                        && Uri.TryCreate(this.Value, UriKind.Absolute, out uri)
                        && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
                }

                return isValid;
            }
        }
        #endregion

        public UrlAddressConfiguration(string key)
            :base(key)
        {
        }

        public UrlAddressConfiguration(string key, string errorReason)
            :base(key, errorReason)
        {
        }

        public UrlAddressConfiguration(string key, string errorReason, bool isOptional)
            :base(key, errorReason, isOptional)
        {
        }
    }
}
