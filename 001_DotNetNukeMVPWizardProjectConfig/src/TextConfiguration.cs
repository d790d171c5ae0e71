/*
 * Plain text placeholder that turns a null assignment into an empty string.
 */
namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    public class TextConfiguration
        :AbstractConfiguration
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
                // Keeps Value non-null, which the base IsValid relies on because it calls Equals
                // on Value. Subclasses pass their values through this setter.
                if (string.IsNullOrEmpty(value))
                    value = string.Empty;

                base.Value = value;
            }
        }
        #endregion

        public TextConfiguration(string key)
            :base(key)
        {
        }

        public TextConfiguration(string key, string errorReason)
            :base(key, errorReason)
        {
        }

        public TextConfiguration(string key, string errorReason, bool isOptional)
            :base(key, errorReason, isOptional)
        {
        }
    }
}
