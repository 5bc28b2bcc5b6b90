/*
 * These tests drive CityGMLController the way its host does: they configure it through setVMParam
 * or settransformParams, open its dialog with showDialog, act on controls found by name while the
 * dialog is up, and then check the controller's public fields and return codes. ShowDialog runs
 * each test's actions from the dialog's Shown event inside the modal loop, and rethrows any
 * failure once the dialog has returned. Find and Click locate controls by name and press them.
 * Tests run one at a time because they share UI state and the static drawing name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CityGMLController.Tests
{
    /// <summary>
    /// The controller, called as the host calls it.
    /// </summary>
    public class ControllerTests
    {
        //! shows the controller's dialog as the host does; onShown runs once it is open and closes it.
        private static int ShowDialog(CityGMLController controller, Action<CityGMLDialog> onShown)
        {
            // A failure inside the Shown handler is stored here rather than left to escape the
            // modal loop, so that showDialog can still return; it is rethrown afterwards as an
            // inner exception.
            Exception error = null;
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                // dlg is a field of the controller, so without this removal any later showing of
                // the same dialog would run the test actions again.
                controller.dlg.Shown -= handler;
                try
                {
                    onShown(controller.dlg);
                }
                catch (Exception ex)
                {
                    error = ex;
                    // The dialog is closed only on failure; on success onShown itself clicks the
                    // button that ends it.
                    controller.dlg.Close();
                }
            };
            controller.dlg.Shown += handler;
            // This blocks until the dialog closes; the tests expect 1 after OK and 2 after Cancel.
            int nResult = controller.showDialog();
            if (error != null)
            {
                throw new Exception("Failed while the dialog was open", error);
            }
            return nResult;
        }

        private static T Find<T>(CityGMLDialog dlg, string strName) where T : Control
        {
            // The search descends into nested containers. A missing name throws
            // IndexOutOfRangeException and a wrong control type throws InvalidCastException, and
            // either one fails the test.
            return (T)dlg.Controls.Find(strName, true)[0];
        }

        private static void Click(CityGMLDialog dlg, string strButton)
        {
            // PerformClick does nothing unless the button can be selected, so this works only
            // while the dialog is shown.
            Find<Button>(dlg, strButton).PerformClick();
        }

        [Fact]
        public void OkHandsTheDialogValuesToTheController()
        {
            CityGMLController controller = new CityGMLController();
            // The assertions below show the triples arrive as position, rotation, scale: "0,0,90"
            // ends up in mRotation and "2,2,2" in mScale. With the final argument 1, the ticked
            // cut mode box is honoured.
            controller.setVMParam("", false, true, "1,2,3", "0,0,90", "2,2,2", "", "", 1);
            int nResult = ShowDialog(controller, dlg =>
            {
                Find<CheckBox>(dlg, "checkBoxUnitScale").Checked = true;
                Find<CheckBox>(dlg, "checkBoxCutMode").Checked = true;
                // Index 2 is the "Object Type" filter, as the assertion on mFilterSubGroup
                // confirms.
                Find<ComboBox>(dlg, "comboBoxFilter").SelectedIndex = 2;
                Click(dlg, "buttonOK");
            });

            Assert.Equal(1, nResult);
            Assert.Equal(new double[] { 1, 2, 3 }, controller.mPosition);
            Assert.Equal(new double[] { 2, 2, 2 }, controller.mScale);
            Assert.Equal(new double[] { 0, 0, 90 }, controller.mRotation);
            Assert.True(controller.mAutoScale);
            Assert.False(controller.mCreateSubGroups);
            Assert.True(controller.mCreateInfo);
            Assert.Equal("Object Type", controller.mFilterSubGroup);
            Assert.True(controller.get_SupportsCutMode());
        }

        [Fact]
        public void CancelChangesNothingAndCutModeIsOfferedInDwgVmModeOnly()
        {
            CityGMLController controller = new CityGMLController();
            controller.setVMParam("", false, false, "1,2,3", "0,0,0", "1,1,1", "", "", 0);
            int nResult = ShowDialog(controller, dlg =>
            {
                Find<CheckBox>(dlg, "checkBoxCutMode").Checked = true;
                Click(dlg, "buttonCancel");
            });

            Assert.Equal(2, nResult);
            // setVMParam passed "1,2,3", yet mPosition is still all zeros, so dialog values reach
            // the fields only when OK is accepted.
            Assert.Equal(new double[3], controller.mPosition);
            Assert.True(controller.mCreateSubGroups);
            // The box was ticked but the final setVMParam argument was 0, so cut mode is not
            // supported.
            Assert.False(controller.get_SupportsCutMode());
        }

        [Fact]
        public void ANonNumberInAFieldIsReportedInTheOpenDialog()
        {
            CityGMLController controller = new CityGMLController();
            // The scale triple "1,x,1" contains a non-number, and that is what OK must reject.
            controller.setVMParam("", true, true, "0,0,0", "0,0,0", "1,x,1", "", "", 1);
            bool bStillOpen = false;
            string strStatus = null;
            int nResult = ShowDialog(controller, dlg =>
            {
                Click(dlg, "buttonOK");
                // After a rejected OK the dialog stays visible and the reason appears in
                // labelStatus; Cancel is then needed to close it, hence the result 2.
                bStillOpen = dlg.Visible;
                strStatus = Find<Label>(dlg, "labelStatus").Text;
                Click(dlg, "buttonCancel");
            });

            Assert.True(bStillOpen);
            Assert.Equal("The scale is not a number.", strStatus);
            Assert.Equal(2, nResult);
        }

        [Fact]
        public void SettransformParamsReadsEachFieldByItsRules()
        {
            CityGMLController controller = new CityGMLController();
            // Fields are split on '|': position, scale, rotation, then the autoScale,
            // createSubGroups and createInfo flags as 1 or 0, then the subgroup filter name.
            // Position accepts ';' between values, "1e2" parses as 100, and success returns 1.
            Assert.Equal(1, controller.settransformParams("1;2;3|1,1e2,1|0,0,45|1|0|1|Name"));
            Assert.Equal(new double[] { 1, 2, 3 }, controller.mPosition);
            Assert.Equal(new double[] { 1, 100, 1 }, controller.mScale);
            Assert.Equal(new double[] { 0, 0, 45 }, controller.mRotation);
            Assert.True(controller.mAutoScale);
            Assert.False(controller.mCreateSubGroups);
            Assert.True(controller.mCreateInfo);
            Assert.Equal("Name", controller.mFilterSubGroup);

            // A triple of fewer than three values is skipped, and missing flags are kept.
            Assert.Equal(1, controller.settransformParams("5,5|2,2,2|0,0,0"));
            // "5,5" has only two values, so mPosition keeps 1,2,3 from the first call, while the
            // full scale triple replaces the old one.
            Assert.Equal(new double[] { 1, 2, 3 }, controller.mPosition);
            Assert.Equal(new double[] { 2, 2, 2 }, controller.mScale);
            Assert.True(controller.mAutoScale);

            double dValue;
            // IsNumeric accepts a comma as a thousands separator, so "-1,234.5" gives -1234.5;
            // triples are split on commas before single values reach it.
            Assert.True(CityGMLController.IsNumeric("-1,234.5", out dValue));
            Assert.Equal(-1234.5, dValue);
            // On a failed parse the out value is 0.
            Assert.False(CityGMLController.IsNumeric("1.2.3", out dValue));
            Assert.Equal(0, dValue);
        }

        [Fact]
        public void SettransformParamsReturnsTheCodeOfTheFirstBadField()
        {
            CityGMLController controller = new CityGMLController();
            // Each bad triple yields its own code: -1 for position, -2 for scale, -3 for rotation.
            Assert.Equal(-1, controller.settransformParams("a,0,0|1,1,1|0,0,0"));
            Assert.Equal(-2, controller.settransformParams("0,0,0|1,b,1|0,0,0"));
            Assert.Equal(-3, controller.settransformParams("0,0,0|1,1,1|0,0,c"));
            // A flag that is not 0 or 1 gives 0 rather than a negative code. This is also the
            // string the empty call below parses again, which is why that call returns 0 too.
            Assert.Equal(0, controller.settransformParams("0,0,0|1,1,1|0,0,0|yes"));
            // An empty string parses the stored one again.
            Assert.Equal(0, controller.settransformParams(""));
        }

        [Fact]
        public void ProgressMessagesMoveTheBarAndTheStatusLine()
        {
            CityGMLController controller = new CityGMLController();
            // The dialog exists from construction on, so progress calls update its controls
            // without it being shown.
            ProgressBar progressBar = Find<ProgressBar>(controller.dlg, "progressBar");
            Label labelStatus = Find<Label>(controller.dlg, "labelStatus");

            // Begin sets Maximum to the count, resets Value to 0 and shows the text.
            controller.set_BeginProcess("Reading", 10);
            Assert.Equal(10, progressBar.Maximum);
            Assert.Equal(0, progressBar.Value);
            Assert.Equal("Reading", labelStatus.Text);
            controller.set_RunProcess("Object 4", 4);
            Assert.Equal(4, progressBar.Value);
            // This changes only the status text; the bar stays at 4.
            controller.set_ProcessInfor("Textures");
            Assert.Equal(4, progressBar.Value);
            Assert.Equal("Textures", labelStatus.Text);
            // With 2 as the first argument, the bar moves to the second argument, 7.
            controller.OnReaderEventMessage(2, 7, "Object 7");
            Assert.Equal(7, progressBar.Value);
            controller.set_EndProcess("Done", 10);
            Assert.Equal(10, progressBar.Value);
            Assert.Equal("Done", labelStatus.Text);
        }

        [Fact]
        public void TheDialogShowsTheImportInformationLog()
        {
            CityGMLController controller = new CityGMLController();
            // Each nonempty entry is appended to m_inforLog followed by Environment.NewLine, which
            // is the exact text the dialog shows.
            controller.set_InforLog("Building 1 imported", 1);
            controller.set_InforLog("Building 2 imported", 2);
            string strShown = null;
            ShowDialog(controller, dlg =>
            {
                strShown = Find<TextBox>(dlg, "textBoxLog").Text;
                Click(dlg, "buttonCancel");
            });

            string NL = Environment.NewLine;
            Assert.Equal("Building 1 imported" + NL + "Building 2 imported" + NL, strShown);
            // An empty message clears m_inforLog and records the mode, here 3.
            controller.set_InforLog("", 3);
            Assert.Equal("", controller.m_inforLog);
            Assert.Equal(3, controller.m_inforMode);
        }

        [Fact]
        public void GroupsAreStoredByTypeAndReturnedBySubGroupFilter()
        {
            CityGMLController controller = new CityGMLController();
            List<MgdPluginGroup> colors = new List<MgdPluginGroup> { new MgdPluginGroup("Red", "Brick", true, 0) };
            // Types 1 to 4 are accepted, and the call at 207 shows that type 5 is refused with
            // false.
            Assert.True(controller.set_GroupCityGMLModel(3, colors));
            Assert.True(controller.set_GroupCityGMLModel(2, new List<MgdPluginGroup> { new MgdPluginGroup("Hall", "", true, 1) }));
            Assert.True(controller.set_GroupCityGMLModel(1, new List<MgdPluginGroup> { new MgdPluginGroup("Building", "", true, 2) }));
            Assert.True(controller.set_GroupCityGMLModel(4, new List<MgdPluginGroup> { new MgdPluginGroup("Site", "", true, 3) }));
            Assert.False(controller.set_GroupCityGMLModel(5, colors));
            // "Red" is still returned after the caller's list is cleared, so the controller keeps
            // its own copy of the entries.
            colors.Clear();

            // "Color" selects type 3 and "Object Type" selects type 1. Matching is case-sensitive,
            // so "color" returns null.
            controller.mFilterSubGroup = "Color";
            Assert.Equal("Red", controller.getGroups()[0].name);
            controller.mFilterSubGroup = "Object Type";
            Assert.Equal("Building", controller.getGroups()[0].name);
            controller.mFilterSubGroup = "color";
            Assert.Null(controller.getGroups());
            // With subgroups off, type 4 is returned whatever filter is set, even the unmatched
            // "color".
            controller.mCreateSubGroups = false;
            Assert.Equal("Site", controller.getGroups()[0].name);

            List<MgdPluginGroup> curGroup = null;
            // This overload picks a type directly; type 0 has no list, so curGroup becomes null.
            controller.getGroups(2, ref curGroup);
            Assert.Equal("Hall", curGroup[0].name);
            controller.getGroups(0, ref curGroup);
            Assert.Null(curGroup);
        }

        [Fact]
        public void MaterialIndexTellsLibraryFromLocalMaterials()
        {
            CityGMLController controller = new CityGMLController();
            controller.materialList = new List<string> { "Brick", "Glass" };
            controller.materialLocalList = new List<string> { "Wood", "Glass" };

            // "<Object Color>" maps to 32767. A library material at index i gives -(i+2): Brick at
            // 0 gives -2 and Glass at 1 gives -3. The library is searched first, so Glass never
            // reaches the local list. Wood is local index 0, and an unknown name gives -1.
            Assert.Equal(32767, controller.getMaterialIndex("<Object Color>"));
            Assert.Equal(-2, controller.getMaterialIndex("Brick"));
            Assert.Equal(-3, controller.getMaterialIndex("Glass"));
            Assert.Equal(0, controller.getMaterialIndex("Wood"));
            Assert.Equal(-1, controller.getMaterialIndex("Steel"));
        }

        [Fact]
        public void TheDialogTextsGoThroughTheTranslation()
        {
            CityGMLController controller = new CityGMLController();
            controller.translations = new Dictionary<string, string> { { "Cancel", "Abbrechen" }, { "Color", "Farbe" } };
            // Translation goes through the callback, which here is pointed at the controller's own
            // dictionary lookup.
            controller.getTranslationCb = controller.getTranslation;
            string strCancel = null, strHelp = null, strFilter = null;
            ShowDialog(controller, dlg =>
            {
                strCancel = Find<Button>(dlg, "buttonCancel").Text;
                strHelp = Find<Button>(dlg, "buttonHelp").Text;
                strFilter = Find<ComboBox>(dlg, "comboBoxFilter").Text;
                Click(dlg, "buttonOK");
            });

            Assert.Equal("Abbrechen", strCancel);
            // "Help" has no entry, so its text stays untranslated.
            Assert.Equal("Help", strHelp);
            Assert.Equal("Farbe", strFilter);
            // The combo box shows "Farbe", but mFilterSubGroup keeps the untranslated key "Color",
            // which is the default selection.
            Assert.Equal("Color", controller.mFilterSubGroup);
        }

        [Fact]
        public void AnErrorIsShownInTheDialogWhileItIsOpen()
        {
            CityGMLController controller = new CityGMLController();
            bool bHandled = false;
            string strStatus = null;
            ShowDialog(controller, dlg =>
            {
                controller.ReportError("Disk full", "Import");
                // SupportsErrorHandling is true only while the dialog is open; the assertion after
                // closing expects false.
                bHandled = dlg.SupportsErrorHandling;
                strStatus = Find<Label>(dlg, "labelStatus").Text;
                Click(dlg, "buttonCancel");
            });

            Assert.True(bHandled);
            Assert.Equal("Disk full", strStatus);
            Assert.False(controller.dlg.SupportsErrorHandling);
        }

        [Fact]
        public void TheHelpButtonOpensTheHelpFile()
        {
            // Mono opens an executable file only, so the help file here is a script that leaves a mark.
            string strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(strDir);
            string strMark = Path.Combine(strDir, "opened");
            string strHelp = Path.Combine(strDir, "help.sh");
            // When run, the script creates the mark file.
            File.WriteAllText(strHelp, "#!/bin/sh\ntouch '" + strMark + "'\n");
            // Waiting here ensures the script is executable before the Help button tries to start
            // it.
            Process.Start("chmod", "+x " + strHelp).WaitForExit();

            CityGMLController controller = new CityGMLController();
            controller.helpFilePath = strHelp;
            ShowDialog(controller, dlg =>
            {
                // The help file is started as a separate process, so the mark may appear only
                // after the dialog has closed.
                Click(dlg, "buttonHelp");
                Click(dlg, "buttonCancel");
            });

            // This polls up to 100 times at 100 ms, about ten seconds, for the mark.
            for (int i = 0; i < 100 && !File.Exists(strMark); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(strMark));
        }

        [Fact]
        public void TheCurrentDrawingNameIsSetAndRead()
        {
            // The drawing name is static and shared by every controller, one reason the tests run
            // serially.
            CityGMLController.SetCurrentDwgName("/drawings/site.dwg");
            Assert.Equal("/drawings/site.dwg", CityGMLController.GetCurrentDwgName());
        }
    }
}
