/*
 * Placeholder whose value is a folder path: the setter ensures a trailing backslash, and the value
 * is valid only if the folder exists on disk.
 */
using System;
using System.IO;

namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    public class FolderPathConfiguration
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
                // An empty value stays empty, so an optional path that was never set remains
                // unset. C:\Tools becomes C:\Tools\, and a path that already ends in a backslash
                // is kept as it is.
                if (!string.IsNullOrEmpty(value) && !value.EndsWith("\\"))
                    value += "\\";
                
                base.Value = value;
            }
        }

        public override bool IsValid
        {
            get
            {
                bool isValid = true;
                // A required path is always checked, so an empty required value fails because
                // Directory.Exists returns false for it. An optional path is checked only once it
                // has a value.
                if (!this.IsOptional || !string.IsNullOrEmpty(this.Value))
                    isValid = Directory.Exists(this.Value);

                return isValid;
            }
        }
        #endregion

        public FolderPathConfiguration(string key)
            :base(key)
        {
        }

        public FolderPathConfiguration(string key, string errorReason)
            :base(key, errorReason)
        {
        }

        public FolderPathConfiguration(string key, string errorReason, bool isOptional)
            :base(key, errorReason, isOptional)
        {
        }
    }
}
