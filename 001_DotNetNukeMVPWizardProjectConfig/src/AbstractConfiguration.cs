/*
 * Base class for one named template placeholder. It holds the placeholder's key, a text value, an
 * optional flag and an extra reason that is appended to its error message. By default, a required
 * placeholder is valid only when it is non-empty. Subclasses override Value to normalize input and
 * IsValid to add their own checks.
 */
using System;

namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    public abstract class AbstractConfiguration
        : IConfigurable
    {
        #region Properties
        public string Key { get; private set; }

        public virtual string Value { get; set; }

        public string ErrorMessage
        {
            // Reads Value and ErrorReason at call time. The reason follows the period directly, so
            // an empty reason leaves only the generic sentence.
            get { return string.Format("The value '{0}' is not valid for placeholder '{1}'.{2}", this.Value, this.Key, ErrorReason);}
        }

        private string ErrorReason {get; set; }

        public bool IsOptional {get; private set;}

        public virtual bool IsValid
        {
            get
            {
                bool isValid = true;
                if (this.Value.Equals(string.Empty) && !this.IsOptional)
                    isValid = false;

                return isValid;
            }
        }
        #endregion

        public AbstractConfiguration(string key)
            :this(key, string.Empty, false)
        {
        }

        public AbstractConfiguration(string key, string errorReason)
            :this(key, errorReason, false)
        {
        }

        public AbstractConfiguration(string key, string errorReason, bool isOptional)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key", "key is null or empty.");
            
            this.Key = key;
            this.ErrorReason = errorReason;
            this.IsOptional = isOptional;
            this.Value = "";
        }
    }
}
