/*
 * Sets up translation, the help path and the start options on the controller before it opens its
 * dialog. Then, on OK, it attaches a native reader, wraps the load in set_BeginProcess and
 * set_EndProcess, prints the controller's option fields and releases the reader.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CityGMLController;

namespace CityGMLExample
{
    /// <summary>
    /// Does the host's part: fills the import dialog, and on OK loads the CityGML file named on
    /// the command line and prints the options that the controller holds.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            CityGMLController.CityGMLController controller = new CityGMLController.CityGMLController();
            controller.getTranslationCb = controller.getTranslation;
            controller.helpFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "README.md");
            // The arguments are filter, sub groups, info, position, rotation, scale, two unused
            // strings and mode, in the order of the dialog's setVMParam; mode 1 is the one that
            // enables its cut-mode box.
            controller.setVMParam("", true, true, "0,0,0", "0,0,0", "1,1,1", "", "", 1);
            if (controller.showDialog() != (int)DialogResult.OK)
            {
                Console.WriteLine("Cancelled");
                return;
            }

            // With no argument, the load gets an empty path.
            string strFile = args.Length > 0 ? Path.GetFullPath(args[0]) : string.Empty;
            // The reader is created only after OK, so a cancelled run never builds one.
            controller._CityGMLClass = new CSUnmanagedCityGMLClass();
            controller.set_BeginProcess("Loading " + strFile, 1);
            int nResult = controller._CityGMLClass.LoadCityGMLModel(strFile);
            controller.set_EndProcess("Loaded " + strFile, nResult);

            Console.WriteLine("Position: " + string.Join(",", controller.mPosition));
            Console.WriteLine("Scale: " + string.Join(",", controller.mScale));
            Console.WriteLine("Rotation: " + string.Join(",", controller.mRotation));
            Console.WriteLine("Unit scale: " + controller.mAutoScale);
            Console.WriteLine("Sub groups: " + controller.mCreateSubGroups);
            Console.WriteLine("Information: " + controller.mCreateInfo);
            Console.WriteLine("Filter: " + controller.mFilterSubGroup);
            Console.WriteLine("Cut mode: " + controller.get_SupportsCutMode());
            Console.WriteLine("Load result: " + nResult);
            controller._CityGMLClass.Dispose();
        }
    }
}
