/*
 * Checks the program's start page and report definitions by reading files from the source tree and
 * the built program, without running it. The constructor finds the solution root, and each test
 * builds its paths from it. The startup test needs the program already built, in the same
 * configuration as the tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Bratemex.Tests
{
    /// <summary>
    /// What the start and the reports load by name: the built program's pages and the shipped
    /// report definitions. The windows themselves need WPF, which Mono lacks.
    /// </summary>
    public class ProgramFilesTests
    {
        private readonly string sRoot;

        public ProgramFilesTests()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the test's base directory to the first folder holding the solution file;
            // if no folder does, Parent becomes null and the next check throws.
            while (!File.Exists(Path.Combine(dir.FullName, "Bratemex.sln")))
                dir = dir.Parent;
            sRoot = dir.FullName;
        }

        [Fact]
        public void Start_StartupUriNamesTheSplashScreenPage()
        {
            string sStartupUri = XDocument.Load(Path.Combine(sRoot, "Bratemex", "src", "App.xaml")).Root.Attribute("StartupUri").Value;
            // The test runs from bin/<Configuration>/net48, as the program is built beside it.
            string sConfiguration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
            Assembly program = Assembly.LoadFile(Path.Combine(sRoot, "Bratemex", "bin", sConfiguration, "net48", "Bratemex.exe"));
            List<string> pages = new List<string>();
            // WPF compiles each page into this resource, keyed by its lowercased path with a .baml
            // extension.
            using (ResourceReader reader = new ResourceReader(program.GetManifestResourceStream("Bratemex.g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                    pages.Add((string)entry.Key);
            }
            // For example, "Src/FrmSplashScreen.xaml" becomes "src/frmsplashscreen.baml".
            string sPage = sStartupUri.ToLowerInvariant().Replace(".xaml", ".baml");
            Assert.Equal("src/frmsplashscreen.baml", sPage);
            Assert.Contains(sPage, pages);
        }

        [Fact]
        public void Reports_EveryFieldTheSheetsShowIsDeclared()
        {
            string[] sheets = Directory.GetFiles(Path.Combine(sRoot, "Bratemex", "src", "Report"), "*.rdlc");
            // Pins the count, so adding or removing a sheet fails here.
            Assert.Equal(4, sheets.Length);
            foreach (string sSheet in sheets)
            {
                string sDefinition = File.ReadAllText(sSheet);
                // Fields are collected per sheet, so one sheet cannot satisfy another's
                // references.
                HashSet<string> fields = new HashSet<string>();
                // Scans the raw text instead of parsing XML, so only names made of word characters
                // are matched.
                foreach (Match field in Regex.Matches(sDefinition, "<Field Name=\"(\\w+)\""))
                    fields.Add(field.Groups[1].Value);
                foreach (Match used in Regex.Matches(sDefinition, "Fields!(\\w+)\\.Value"))
                    Assert.Contains(used.Groups[1].Value, fields);
            }
        }
    }
}
