/*
 * Takes the five template inputs from the command line, sets each on a new
 * MvpMultiProjectConfiguration, then prints the five validity flags, the overall flag, the error
 * text and the replacement dictionary that the configuration fills.
 */
using System;
using System.Collections.Generic;

namespace DotNetNukeMVPWizard.ProjectConfiguration.Example
{
    /// <summary>
    /// Sets the wizard's five inputs from the command line, then prints their validity, the error
    /// lines and the filled replacement dictionary.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly five arguments are required, in the order the usage line gives. Any other
            // count prints the usage to standard error and exits with code 2.
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: Example <IIS app root URL> <site folder> <project namespace name> <parent project name> <company name>");
                return 2;
            }

            var configuration = new MvpMultiProjectConfiguration();
            configuration.SetIisAppRootUrl(args[0]);
            configuration.SetPathIisAppRootUrl(args[1]);
            configuration.SetProjectNamespaceName(args[2]);
            configuration.SetParentProjectName(args[3]);
            // The fifth argument, the company name, is stored under the IxvaRo placeholder.
            configuration.SetIxvaRo(args[4]);

            Console.WriteLine("IsValidIisAppRootUrl: " + configuration.IsValidIisAppRootUrl);
            Console.WriteLine("IsValidPathIisAppRootUrl: " + configuration.IsValidPathIisAppRootUrl);
            Console.WriteLine("IsValidProjectNamespaceName: " + configuration.IsValidProjectNamespaceName);
            Console.WriteLine("IsValidParentProjectName: " + configuration.IsValidParentProjectName);
            Console.WriteLine("IsValidIxvaRo: " + configuration.IsValidIxvaRo);
            Console.WriteLine("IsValid: " + configuration.IsValid);
            // Each error begins with a newline, so every message lands on its own line below this
            // label. Nothing follows the colon when all inputs are valid.
            Console.WriteLine("ErrorMessages:" + configuration.ErrorMessages);

            var replacementDictionary = new Dictionary<string, string>();
            configuration.FillDictionary(replacementDictionary);
            foreach (var pair in replacementDictionary)
                Console.WriteLine(pair.Key + " = " + pair.Value);

            // Returns 0 whenever five arguments were given, valid or not; validity shows only in
            // the printed output.
            return 0;
        }
    }
}
