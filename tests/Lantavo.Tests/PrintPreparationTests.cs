using System.Globalization;
using De.Lantavo.Common.Components;
using De.Lantavo.Common.Model;
using Xunit;

namespace Lantavo.Tests
{
    public class PrintPreparationTests
    {
        private static LantavoPrintTask PrintTask(int count, double width, double height)
        {
            var task = new LantavoPrintTask { PrintSet = new LantavoPrintSet() };
            for (var i = 0; i < count; i++)
            {
                task.PrintObjects.Add(new LantavoPrintObject { PrintTask = task, RollWidth = 300, SizeForNesting = new LantavoMillimeterSize { Width = width, Height = height } });
            }
            return task;
        }

        // N1: objects of two tasks share a row on a 300 mm roll until the width is used up.
        [Fact]
        public async Task NesterPlacesObjectsIntoRowsOnTheRollWidth()
        {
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
            Assert.Equal(new[] { 2, 1 }, rows.Select(r => r.PrintObjects.Count));
            Assert.Equal(new[] { 0d, 110d }, rows[0].PrintObjects.Select(o => o.PrintPosition.Left));
            Assert.Equal(0d, rows[1].PrintObjects[0].PrintPosition.Left);
            Assert.Empty(small.PrintObjects);
            Assert.All(rows.SelectMany(r => r.PrintObjects, (r, o) => (r, o)), x => Assert.Same(x.r, x.o.PrintTask));
        }

        // With SavePaperCut the object that does not fit opens a new line below in the same row.
        [Fact]
        public void NesterStacksANewLineWhenSavingPaperCuts()
        {
            var rows = LantavoNester.PlacePrintObjects(new[] { PrintTask(2, 100, 50), PrintTask(1, 120, 80) },
                new LantavoPrintSetting { NestingMode = LantavoNestMode.MaximaRow, NestingDistance = 10, SavePaperCut = true }, 0);

            var row = Assert.Single(rows);
            var last = row.PrintObjects[2];
            Assert.Equal((0d, 60d), (last.PrintPosition.Left, last.PrintPosition.Top));
        }
    }
}
