/*
 * Tests the print-preparation components with xUnit facts: nesting print objects into rows on a
 * roll, expanding stamp placeholders for job pages, merging accounting, SMTP and dynamic server
 * settings with change notification, consolidating accounting tiers, rolling up enabled list
 * containers, and reading scanner descriptions from a folder. Two helpers build the fixtures.
 * PrintTask makes a task of equally sized objects on a 300 mm roll, and Job makes a job item of
 * three pages whose middle page is inactive. Each fact builds its own objects, so no state is
 * shared between facts. Only the scanner fact touches the disk, and it removes its temporary
 * folder in finally.
 */
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using JalroVel;
using De.Lantavo.Common;
using De.Lantavo.Common.Components;
using De.Lantavo.Common.Model;
using Xunit;

namespace Lantavo.Tests
{
    public class PrintPreparationTests
    {
        /// <summary>
        /// Builds a task holding count objects that all have the given nesting size. Each object
        /// points back to the task and uses a 300 mm roll width, which is the width the nesting
        /// facts fill.
        /// </summary>
        private static LantavoPrintTask PrintTask(int count, double width, double height)
        {
            var task = new LantavoPrintTask { PrintSet = new LantavoPrintSet() };
            for (var i = 0; i < count; i++)
            {
                // The back-reference to the task is set here so the nesting fact can later check
                // that it was redirected to the row that took the object.
                task.PrintObjects.Add(new LantavoPrintObject { PrintTask = task, RollWidth = 300, SizeForNesting = new LantavoMillimeterSize { Width = width, Height = height } });
            }
            return task;
        }

        // Objects of two tasks share a row on a 300 mm roll until the width is used up.
        [Fact]
        public async Task NesterPlacesObjectsIntoRowsOnTheRollWidth()
        {
            // Two 100 mm objects and one 120 mm object: with a 10 mm gap, 100 + 10 + 100 + 10 +
            // 120 = 340 mm, which exceeds the 300 mm roll, so the third object cannot join the
            // first row.
            var small = PrintTask(2, 100, 50);
            var large = PrintTask(1, 120, 80);
            var nester = new LantavoNester
            {
                GlobalNestingSetting = new LantavoPrintSetting { NestingMode = LantavoNestMode.MaximaRow, NestingDistance = 10 },
                PrintTasksToNest = new[] { small, large },
            };

            // Before placing moved the objects out of their task, DoNest never returned.
            await Task.Run(nester.DoNest).WaitAsync(TimeSpan.FromSeconds(60));

            var rows = nester.NestedPrintTasks;
            // The first row holds the two small objects and the second row holds the large one.
            Assert.Equal(new[] { 2, 1 }, rows.Select(r => r.PrintObjects.Count));
            // The second object starts after the first object's 100 mm width plus the 10 mm
            // nesting distance, at 110.
            Assert.Equal(new[] { 0d, 110d }, rows[0].PrintObjects.Select(o => o.PrintPosition.Left));
            Assert.Equal(0d, rows[1].PrintObjects[0].PrintPosition.Left);
            // Placing moves objects out of their source task, so the source task ends up empty.
            Assert.Empty(small.PrintObjects);
            // Every placed object must reference the row it now sits in, not its former task.
            Assert.All(rows.SelectMany(r => r.PrintObjects, (r, o) => (r, o)), x => Assert.Same(x.r, x.o.PrintTask));
        }

        // With SavePaperCut the object that does not fit opens a new line below in the same row.
        [Fact]
        public void NesterStacksANewLineWhenSavingPaperCuts()
        {
            // The inputs match the previous fact, but SavePaperCut keeps all three objects in one
            // row instead of starting a second row.
            var rows = LantavoNester.PlacePrintObjects(new[] { PrintTask(2, 100, 50), PrintTask(1, 120, 80) },
                new LantavoPrintSetting { NestingMode = LantavoNestMode.MaximaRow, NestingDistance = 10, SavePaperCut = true }, 0);

            var row = Assert.Single(rows);
            // The third object is the 120 mm one that did not fit beside the other two.
            var last = row.PrintObjects[2];
            // The new line starts at the left edge, below the 50 mm objects plus the 10 mm
            // distance, giving a top of 60.
            Assert.Equal((0d, 60d), (last.PrintPosition.Left, last.PrintPosition.Top));
        }

        /// <summary>
        /// Builds a job of the given type with one file and pages 0 to 2, where page 1 is inactive.
        /// The scan setting is attached to the file and is only needed for scan jobs.
        /// </summary>
        private static LantavoJobItem Job(LantavoJobTypes type, LantavoScanSetting scanSetting = null)
        {
            var item = new LantavoJobItem { JobType = type };
            // The original file name carries a directory, so the FileName assertions show that
            // only the last path segment is kept.
            var file = new LantavoJobFile { JobItem = item, FileDetail = new LantavoFileDetail { OriginalFileName = "/pool/in/drawing.pdf" }, ScanSetting = scanSetting };
            for (var i = 0; i < 3; i++)
            {
                item.JobPages.Add(new LantavoJobPage { JobFile = file, PageIndex = i, ProcessState = i == 1 ? LantavoProcessState.Inactiv : LantavoProcessState.Activ });
            }
            return item;
        }

        // A print job numbers the page among the active pages; a scan job names the scan file.
        [Fact]
        public void StampPlaceholdersAreExpandedForAJobPage()
        {
            var print = Job(LantavoJobTypes.Print);
            // Only the job page is supplied; the other constructor arguments stay null, and the
            // invariant culture fixes the number formatting.
            var values = new LantavoStampPlaceholderExpander(null, null, print.JobPages[2], null, CultureInfo.InvariantCulture).ExpandPlaceholders(DateTime.Now);
            Assert.Equal("drawing.pdf", values["FileName"]);
            // The source page number is the page index plus one: index 2 gives "3".
            Assert.Equal("3", values["SourcePageNumber"]);
            // The page number counts only active pages, and page 1 is inactive, so page index 2
            // becomes the second page.
            Assert.Equal("2", values["PageNumber"]);

            var scan = Job(LantavoJobTypes.Scan, new LantavoScanSetting { FileName = "scan", FileFormatOutputSetting = new LantavoFileFormatOutputSetting { DefaultExtension = "tif" } });
            values = new LantavoStampPlaceholderExpander(null, null, scan.JobPages[2], null, CultureInfo.InvariantCulture).ExpandPlaceholders(DateTime.Now);
            // For a scan job the file name is built from the scan setting's name and its default
            // extension. The page number comes from the index, and the source page number is
            // empty.
            Assert.Equal(("scan.tif", "3", ""), (values["FileName"], values["PageNumber"], values["SourcePageNumber"]));
        }

        // A user accounting setting merges in with change detection; merging it again changes nothing.
        [Fact]
        public void UserAccountingSettingIsMergedWithChangeDetection()
        {
            var data = new LantavoUserAccountingManagerData();
            var domainChanges = 0;
            // Counts change events on the domain part alone, to show it is notified once however
            // often the same setting is merged.
            data.DomainSetting.ObjectChanged += (s, e) => domainChanges++;
            var setting = new LantavoUserAccountingSetting { EnforceSecuredPrint = true, DomainServerName = "ldap.local", DomainPasswordEncrypted = "pw", DomainGroupToRoleDictionaryIsValid = true };
            setting.DomainGroupToRoleDictionary["admins"] = "Administrator";
            setting.FieldRestriction[3] = LantavoAccountingFieldRestriction.Required;

            // The first merge reports a change in both parts of the returned pair; merging
            // identical values again reports no change.
            Assert.Equal((true, true), data.MergeSetting2(setting));
            Assert.Equal((false, false), data.MergeSetting2(setting));
            Assert.Equal(1, domainChanges);

            var copy = new LantavoUserAccountingManagerData();
            copy.Merge(data);
            // Copying through Merge and then MakeSetting(false) carries the server name, the
            // group-to-role mapping and the field restriction. The encrypted password stays only
            // in the copy's domain setting and is absent from the made setting.
            var made = copy.MakeSetting(false);
            Assert.Equal(("ldap.local", "pw", "Administrator", LantavoAccountingFieldRestriction.Required),
                (made.DomainServerName, copy.DomainSetting.PasswordEncrypted, made.DomainGroupToRoleDictionary["admins"], made.FieldRestriction[3]));
            Assert.Null(made.DomainPasswordEncrypted);
            Assert.True(made.EnforceSecuredPrint);

            // Data stored without the optional domain setting still takes a merge.
            var stored = "<LantavoUserAccountingManagerData xmlns=\"http://schemas.datacontract.org/2004/07/De.Lantavo.Common.Components\"><FieldRestrictions/></LantavoUserAccountingManagerData>";
            // Deserializes XML that holds only an empty FieldRestrictions element and no domain
            // setting.
            var old = (LantavoUserAccountingManagerData)new DataContractSerializer(typeof(LantavoUserAccountingManagerData)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(stored)));
            // Merging into that object must still fill in the domain data, as the server name read
            // back on the next line shows.
            old.Merge(data);
            Assert.Equal("ldap.local", old.MakeSetting(false).DomainServerName);
        }

        // Black tiers 20/60/80 become 0-20, 20-60, 60-100 and the missing colour and cyan bands are added.
        [Fact]
        public void AccountingTiersAreConsolidated()
        {
            // Three black tiers arrive unsorted, with maxima 80, 20 and 60 and a shared minimum of
            // 5, which overlaps the ranges.
            var tiers = new[] { 80d, 20d, 60d }.Select(max => new LantavoAccountingTierEntry { MonochromeColorant = LantavoColorantColor.BlackColorant, MaximumCoverage = max, MinimumCoverage = 5 }).ToList();
            Assert.True(LantavoAccountingTierEntry.NeedsConsolidation(tiers));

            // Consolidation mutates the list in place, so the following assertions read the same
            // list.
            LantavoAccountingTierEntry.ConsolidateTiers(tiers);

            Assert.False(LantavoAccountingTierEntry.NeedsConsolidation(tiers));
            // After sorting by maximum, each minimum becomes the previous maximum, starting at 0,
            // and the highest tier is raised to 100. The first three entries hold the black tiers.
            Assert.Equal(new[] { (0d, 20d), (20d, 60d), (60d, 100d) }, tiers.Take(3).OrderBy(t => t.MinimumCoverage).Select(t => (t.MinimumCoverage, t.MaximumCoverage)));
            // A colour tier reaching 400 and a cyan tier reaching 100 are added because the input
            // lacked them.
            Assert.Contains(tiers, t => t.IsColor && t.MaximumCoverage == 400);
            Assert.Contains(tiers, t => t.MonochromeColorant == LantavoColorantColor.CyanColorant && t.MaximumCoverage == 100);
        }

        // The SMTP password is stored encoded, read back and merged; only changed values notify.
        [Fact]
        public void SettingsAreStoredAndMergedWithChangeNotification()
        {
            var smtp = new LantavoSmtpSetting { ServerName = "mail.local", SenderName = "scan@mail.local", UserName = "scan", Password = "s3cret" };
            var serializer = new DataContractSerializer(typeof(LantavoSmtpSetting));
            using var stream = new MemoryStream();
            serializer.WriteObject(stream, smtp);
            // The serialized form must not contain the plain password text.
            Assert.DoesNotContain("s3cret", Encoding.UTF8.GetString(stream.ToArray()));
            stream.Position = 0;
            var loaded = (LantavoSmtpSetting)serializer.ReadObject(stream);

            var target = new LantavoSmtpSetting();
            var changed = new List<string>();
            target.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Merging into a default setting raises PropertyChanged only for values that differ.
            // The port is equal on both sides, so it is not reported.
            target.Merge(loaded);

            Assert.Equal("s3cret", target.Password);
            Assert.True(target.Valid());
            Assert.Contains(LantavoSmtpSetting.ServerNamePropertyName, changed);
            Assert.DoesNotContain(LantavoSmtpSetting.PortNumberPropertyName, changed);

            var dynamicSetting = new LantavoServerSettingDynamic();
            changed.Clear();
            dynamicSetting.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Only the flag that differs from the defaults is reported, and it is reported exactly
            // once.
            dynamicSetting.Merge(new LantavoServerSettingDynamic { IsJobManagerPaused = true });
            Assert.Equal(new[] { LantavoServerSettingDynamic.IsJobManagerPausedPropertyName }, changed);
        }

        // Switching entries off rolls up into the groups and the whole, and only enabled entries are kept.
        [Fact]
        public void ListContainersRollUpAndKeepEnabledEntries()
        {
            // Builds a named group of count tier entries with ids starting at 1 and display names
            // such as tiers1.
            LantavoListEntriesContainer Group(string name, int count)
            {
                var group = new LantavoListEntriesContainer(name, null, null);
                group.Add(Enumerable.Range(1, count).Select(i => (ILantavoListEntry)new LantavoAccountingTierEntry { Id = i, DisplayName = name + i }));
                return group;
            }
            var all = new LantavoListOfListEntriesContainer();
            all.Add(Group("tiers", 2));
            all.Add(Group("other", 1));
            var enabled = new LantavoEnabledListOfEnabledListEntriesContainer(all);
            // The wrapper starts with everything enabled and counts the three entries across both
            // groups.
            Assert.Equal((true, 3), (enabled.IsEnabled, enabled.Count));

            enabled.Entries[0].Entries[0].IsEnabled = false;
            enabled.Entries[1].Entries[0].IsEnabled = false;
            // A group with some entries disabled reports null (mixed), a group with all entries
            // disabled reports false, and the whole is mixed because its groups disagree.
            Assert.Equal((null, null, false), (enabled.IsEnabled, enabled.Entries[0].IsEnabled, enabled.Entries[1].IsEnabled));

            // Copying from the enabled view keeps only enabled entries. The fully disabled group
            // disappears, and the first group keeps its second entry.
            var kept = new LantavoListOfListEntriesContainer(enabled);
            Assert.Equal("tiers2", Assert.Single(Assert.Single(kept.Entries).Entries).DisplayName);

            // Updating from an empty container leaves nothing enabled.
            enabled.UpdateFrom(new LantavoListOfListEntriesContainer());
            Assert.False(enabled.IsEnabled);
        }

        // A description in a first-level folder is read, its paths resolved and it is marked installed;
        // the driver check reads the Windows registry, so elsewhere the list's own gate leaves it empty.
        [Fact]
        public void ScannerListReadsDescriptionsFromDisk()
        {
            // A fresh temporary folder serves as the scanner root, and the description is written
            // into its Demo subfolder.
            var root = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var folder = Directory.CreateDirectory(Path.Combine(root, "Demo")).FullName;
                var info = new LantavoScannerInfoNG { DisplayName = "Demo", ImageFileName = "page.tif" };
                info.Header.ReaderModule.Name = "ScannerInfoNG";
                using (var stream = File.Create(Path.Combine(folder, "Demo.xml")))
                {
                    new XmlSerializer(typeof(LantavoScannerInfoNG)).Serialize(stream, info);
                }

                // The manager is pointed at the root and finds the description one folder level
                // below it.
                var scanners = new LantavoScannerListManager(root).AvailableScanners.ToList();

                if (OperatingSystem.IsWindows())
                {
                    var scanner = Assert.Single(scanners);
                    // The relative image file name is resolved against the folder that holds the
                    // description.
                    Assert.Equal((LantavoInstalled.Installed, Path.Combine(folder, "page.tif")), (scanner.Installed, scanner.ImageFileName));
                }
                else
                {
                    Assert.Empty(scanners);
                }
            }
            finally
            {
                // Deletes the temporary root recursively, even when an assertion failed.
                Directory.Delete(root, true);
            }
        }
    }
}
