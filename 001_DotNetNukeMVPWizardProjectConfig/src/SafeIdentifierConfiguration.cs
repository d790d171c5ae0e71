/*
 * Placeholder for names used as identifiers: the setter rewrites disallowed characters to
 * underscores and guards against a leading digit. Validity adds path-character checks on top of
 * the base non-empty rule.
 */
using System;
using System.Linq;

namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    internal class SafeIdentifierConfiguration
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
                if (!string.IsNullOrEmpty(value))
                {
                    // Each listed character, including the space, becomes an underscore, and then
                    // a leading digit gets an underscore prefix. For example, 3d model-v2 becomes
                    // 3d_model_v2 and then _3d_model_v2.
                    var invalidChars = " @+^!~`';$()={}[]-,".ToCharArray();
                    foreach (var c in invalidChars)
                        value = value.Replace(c, '_');

                    if (char.IsDigit(value[0]))
                        value = "_" + value;
                }

                base.Value = value;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Starts from the base rule, so an empty required value already fails and an empty
                // optional value passes without the checks below.
                bool isValid = base.IsValid;
                if (isValid && !string.IsNullOrEmpty(this.Value))
                {
                    // The setter does not rewrite dots, so these two names can still be stored,
                    // and they are rejected here. Any character from the second set likewise makes
                    // the value invalid.
                    if (this.Value.Equals(".") || this.Value.Equals(".."))
                        isValid = false;
                    else
                    {
                        var invalidChars = "/?:&\\*\"<>|#%".ToCharArray();
                        foreach(var c in invalidChars)
                        {
                            if(this.Value.Contains<char>(c))
                            {
                                isValid = false;
                                break;
                            }
                        }
                    }
                }

                return isValid;
            }
        }
        #endregion

        public SafeIdentifierConfiguration(string key)
            :base(key)
        {
        }

        public SafeIdentifierConfiguration(string key, string errorReason)
            :base(key, errorReason)
        {
        }

        public SafeIdentifierConfiguration(string key, string errorReason, bool isOptional)
            :base(key, errorReason, isOptional)
        {
        }
    }
}
