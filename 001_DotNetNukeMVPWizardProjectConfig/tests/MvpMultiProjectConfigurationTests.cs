/*
 * Checks MvpMultiProjectConfiguration end to end against a real folder layout. The constructor
 * builds a temporary working folder holding the Program Files folders and a site folder with a bin
 * folder. Configure sets all five inputs, and each test then reads the derived values, the
 * validity flags, the error text or the filled dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DotNetNukeMVPWizard.ProjectConfiguration.Tests
{
    /// <summary>
    /// Runs under Mono with MONO_IOMAP=all, where the configuration's C:\Program Files\ and C:\ are
    /// folders so named in the working folder: each test lays them out in a new working folder. They
    /// stay in this one class, which xunit runs one test at a time.
    /// </summary>
    public class MvpMultiProjectConfigurationTests
    {
        private const string ProgramFiles = @"C:\Program Files\";

        private readonly string SiteFolder;

        public MvpMultiProjectConfigurationTests()
        {
            // A fresh GUID-named folder under the temp path becomes the process's current folder,
            // so every test starts from an empty layout for the relative paths created below.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(ProgramFiles);
            Directory.CreateDirectory(@"C:\/Program Files (x86)");
            // SiteFolder is the site folder, not bin; the bin folder below it is what makes
            // $dependencies$ valid.
            SiteFolder = Directory.CreateDirectory("site/bin").Parent.FullName;
        }

        /// <summary>
        /// The last three inputs are fixed so that each one exercises a rewrite: a space and hyphen
        /// in the namespace, a leading digit in the parent name and a space in the company name.
        /// </summary>
        private MvpMultiProjectConfiguration Configure(string iisAppRootUrl, string siteFolder)
        {
            var configuration = new MvpMultiProjectConfiguration();
            configuration.SetIisAppRootUrl(iisAppRootUrl);
            configuration.SetPathIisAppRootUrl(siteFolder);
            configuration.SetProjectNamespaceName("My Co-Op.Modules");
            configuration.SetParentProjectName("3D Gallery");
            configuration.SetIxvaRo("My Co");
            return configuration;
        }

        [Fact]
        public void DerivesValuesFromTheInputs()
        {
            var configuration = Configure("http://localhost/dnn", SiteFolder);

            // A trailing slash is appended to the root URL, and IisUrl is that root followed by
            // DesktopModules/.
            Assert.Equal("http://localhost/dnn/", configuration.IisAppRootUrl);
            Assert.Equal("http://localhost/dnn/DesktopModules/", configuration.IisUrl);
            // The site path gains a trailing backslash, and Dependencies is that path followed by
            // bin and another backslash.
            Assert.Equal(SiteFolder + @"\", configuration.PathIisAppRootUrl);
            Assert.Equal(SiteFolder + @"\bin\", configuration.Dependencies);
            // Spaces and hyphens become underscores while the dot between namespace parts stays. A
            // name starting with a digit gains a leading underscore.
            Assert.Equal("My_Co_Op.Modules", configuration.ProjectNamespaceName);
            Assert.Equal("3D Gallery", configuration.ParentProjectName);
            Assert.Equal("_3D_Gallery", configuration.SafeParentProjectName);
            Assert.Equal("My Co", configuration.IxvaRo);
            Assert.Equal("My_Co", configuration.SafeIxvaRo);
            Assert.True(configuration.IsValid);
            Assert.Equal(string.Empty, configuration.ErrorMessages);
        }

        [Fact]
        public void ReportsEachInvalidPlaceholderOnItsOwnLine()
        {
            var configuration = Configure("not a url", SiteFolder + "/missing");

            Assert.False(configuration.IsValid);
            Assert.False(configuration.IsValidIisAppRootUrl);
            Assert.False(configuration.IsValidPathIisAppRootUrl);
            Assert.True(configuration.IsValidProjectNamespaceName);
            // Every error is preceded by a newline, so splitting yields an empty first entry. The
            // missing site folder also fails $dependencies$, whose message carries a second
            // sentence tying it to $pathiisapprooturl$.
            Assert.Equal(new[]
                {
                    "",
                    "The value 'not a url/' is not valid for placeholder '$iisapprooturl$'.",
                    "The value '" + SiteFolder + "/missing\\' is not valid for placeholder '$pathiisapprooturl$'.",
                    "The value '" + SiteFolder + "/missing\\bin\\' is not valid for placeholder '$dependencies$'."
                        + "The folder path must point to a valid bin folder; this placeholder is tied to the $pathiisapprooturl$ placeholder."
                },
                configuration.ErrorMessages.Split('\n'));

            // An empty URL stays empty rather than becoming a lone slash. Pointing the path at the
            // real site folder clears both folder errors, leaving only the URL line.
            configuration.SetIisAppRootUrl("");
            configuration.SetPathIisAppRootUrl(SiteFolder);
            Assert.Equal("\nThe value '' is not valid for placeholder '$iisapprooturl$'.", configuration.ErrorMessages);
        }

        [Fact]
        public void FillDictionaryAddsEveryPlaceholderAndOverwritesKeysAlreadyThere()
        {
            var replacementDictionary = new Dictionary<string, string>
                {
                    { "$iisurl$", "old" },
                    { "$safeprojectname$", "kept" }
                };

            Configure("http://localhost/dnn", SiteFolder).FillDictionary(replacementDictionary);

            // Thirteen is the kept $safeprojectname$ entry plus the twelve placeholders written,
            // $iisurl$ among them replacing its old value.
            Assert.Equal(13, replacementDictionary.Count);
            Assert.Equal("http://localhost/dnn/DesktopModules/", replacementDictionary["$iisurl$"]);
            Assert.Equal("kept", replacementDictionary["$safeprojectname$"]);
            Assert.Equal("_3D_Gallery", replacementDictionary["$safeparentprojectname$"]);
            // No Gallio folder exists in the layout, so its dependency path is an empty string.
            Assert.Equal(string.Empty, replacementDictionary["$dependenciesgallio$"]);
        }

        [Fact]
        public void FindsAnInstalledTestingLibrary()
        {
            // With only empty Program Files folders, no Moq path is found and the value is empty.
            Assert.Equal(string.Empty, new MvpMultiProjectConfiguration().DependenciesMoq);

            string moq = ProgramFiles + "/Moq.4.0";
            Directory.CreateDirectory(moq);
            // This configuration is built after the Moq.4.0 folder exists. Its path is that folder
            // with NET35 and a trailing backslash appended, while WatiN, absent, stays empty.
            var configuration = new MvpMultiProjectConfiguration();

            Assert.Equal(moq + @"\NET35\", configuration.DependenciesMoq);
            Assert.Equal(string.Empty, configuration.DependenciesWatiN);
        }
    }
}
