/*
 * Checks the placeholder kinds one at a time: the key each requires, how each normalises the value
 * it is given, and when that value counts as valid, including blank values for optional
 * placeholders.
 */
using System;
using System.IO;
using Xunit;

namespace DotNetNukeMVPWizard.ProjectConfiguration.Tests
{
    public class PlaceholderRulesTests
    {
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void KeyIsRequired(string key)
        {
            // A null key and an empty key both throw ArgumentNullException naming the key
            // parameter.
            var exception = Assert.Throws<ArgumentNullException>(() => new TextConfiguration(key));

            Assert.Equal("key", exception.ParamName);
        }

        [Theory]
        [InlineData("http://localhost/dnn", "http://localhost/dnn/", true)]
        [InlineData("https://localhost/dnn/", "https://localhost/dnn/", true)]
        [InlineData("", "", false)]
        [InlineData("localhost/dnn", "localhost/dnn/", false)]
        [InlineData("ftp://localhost/dnn", "ftp://localhost/dnn/", false)]
        [InlineData("/tmp/dnnsite", "/tmp/dnnsite/", false)]
        public void UrlAddressMustBeAnAbsoluteHttpUrl(string value, string stored, bool isValid)
        {
            // Any non-empty value gains a trailing slash before it is checked. Only absolute http
            // and https URLs pass, so a bare host, another scheme and a rooted path all fail.
            var url = new UrlAddressConfiguration("$url$") { Value = value };

            Assert.Equal(stored, url.Value);
            Assert.Equal(isValid, url.IsValid);
        }

        [Fact]
        public void OptionalPlaceholdersMayStayBlank()
        {
            // With the third constructor argument true, a blank value is accepted; the
            // one-argument constructors reject it.
            Assert.True(new UrlAddressConfiguration("$url$", "", true) { Value = null }.IsValid);
            Assert.True(new FolderPathConfiguration("$folder$", "", true) { Value = "" }.IsValid);
            Assert.False(new FolderPathConfiguration("$folder$") { Value = "" }.IsValid);
            Assert.False(new TextConfiguration("$text$") { Value = null }.IsValid);
        }

        [Fact]
        public void FolderPathEndsWithOneBackslashAndMustExist()
        {
            string folder = Path.GetTempPath();

            // The temp path already ends in a separator, and the added backslash is kept as given
            // rather than doubled. The GUID folder does not exist, so it fails even though it is
            // optional.
            var existing = new FolderPathConfiguration("$folder$", "", true) { Value = folder + @"\" };
            var missing = new FolderPathConfiguration("$folder$", "", true) { Value = folder + Guid.NewGuid() };

            Assert.Equal(folder + @"\", existing.Value);
            Assert.True(existing.IsValid);
            Assert.False(missing.IsValid);
        }

        [Theory]
        [InlineData("3D My-Co (new)", "_3D_My_Co__new_", true)]
        [InlineData("..", "..", false)]
        [InlineData("My/Co", "My/Co", false)]
        [InlineData("My#Co", "My#Co", false)]
        [InlineData("", "", false)]
        public void SafeIdentifierRewritesWhatItCanAndRejectsTheRest(string value, string stored, bool isValid)
        {
            // Spaces, hyphens and parentheses become underscores and a leading digit gains one, so
            // '3D My-Co (new)' becomes '_3D_My_Co__new_'. Dots alone, slashes, hash signs and
            // empty values are stored unchanged and marked invalid.
            var identifier = new SafeIdentifierConfiguration("$safe$") { Value = value };

            Assert.Equal(stored, identifier.Value);
            Assert.Equal(isValid, identifier.IsValid);
        }
    }
}
