using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices; // Needed to access the DllImport attribute.

namespace CityGMLController
{
    /// <summary>
    /// Class for Citygml
    /// </summary>
    public class CSUnmanagedCityGMLClass : System.IDisposable
    {
        private IntPtr m_pNativeObject;
        [DllImport("CityGMLReader.dll")]
        static extern IntPtr GetVMCityGMLModelClass();
        [DllImport("CityGMLReader.dll")]
        static extern void DisposeVMCityGMLModelClass(IntPtr pNativeObject);
        /// <summary>
        /// CharSet.Unicode marshals the path as UTF-16, matching the file pathname the native
        /// loader expects.
        /// </summary>
        [DllImport("CityGMLReader.dll", CharSet = CharSet.Unicode)]
        static extern int LoadVMCityGMLModel(IntPtr pNativeObject, string strValue);

        /// <summary>
        /// Constructor
        /// </summary>
        public CSUnmanagedCityGMLClass()
        {
            m_pNativeObject = GetVMCityGMLModelClass();
        }
        /// <summary>
        /// Public dispose function.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// The dispose function.
        /// </summary>
        /// <param name="bDisposing">Whether or not disposing. False for finalize</param>
        protected virtual void Dispose(bool bDisposing)
        {
            // Clearing the pointer after the native release makes a second Dispose, or the
            // finalizer after Dispose, a no-op instead of a second native release.
            if (m_pNativeObject != IntPtr.Zero)
            {
                DisposeVMCityGMLModelClass(m_pNativeObject);
                m_pNativeObject = System.IntPtr.Zero;
            }
            // The finalizer is suppressed only on the explicit Dispose path. When the finalizer
            // itself runs, there is nothing left to suppress.
            if (bDisposing) GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The finalize function.
        /// </summary>
        ~CSUnmanagedCityGMLClass()
        {
            Dispose(false);
        }
        /// <summary>
        /// Function to load Citygml file.
        /// </summary>
        /// <param name="strValue">the full file pathname(UTF-16) of Citygml file</param>
        /// <returns>1 success</returns>
        public int LoadCityGMLModel(string strValue)
        {
            // Uses whatever pointer the instance holds. After Dispose that pointer is IntPtr.Zero.
            return LoadVMCityGMLModel(m_pNativeObject, strValue);
        }
    }

    /// <summary>
    ///  Citygml controller to import Citygml data into the RCDB(or Naive DB) and DWG VM .
    /// </summary>
    /// 
    public class CityGMLController
    {
        //! the bradavio Citygml class
        public CSUnmanagedCityGMLClass _CityGMLClass;
        /// <summary>
        /// Delegate for localization.
        /// </summary>
        /// <param name="input">the key value for string of CityGMLDialog.resx.</param>
        /// <returns>get localized value</returns>
        public getTranslationDelegate getTranslationCb;
        /// <summary>
        /// dialog for import progress.
        /// </summary>
        public CityGMLDialog dlg;
        //! group name of bradavio group.
        public string m_GroupName;
        //! the information mode(for default group).
        public int m_inforMode;
        //! the information of import.
        public string m_inforLog = string.Empty;
        public Dictionary<string, string> translations
        {
            get { return _translations; }
            set { _translations = value; }
        }
        /// The translation file
        private Dictionary<string, string> _translations = new Dictionary<string, string>();


        //! materials included in the dictionary file
        private List<string> _materialList = new List<string>();
        //! materials added by user. In the dictionary file
        private List<string> _materialLocalList = new List<string>();
        //! bradavio group list.
        public List<MgdPluginGroup> _CityGMLGroups_Color = new List<MgdPluginGroup>();
        //! bradavio group list.
        public List<MgdPluginGroup> _CityGMLGroups_Name = new List<MgdPluginGroup>();
        //! bradavio group list.
        public List<MgdPluginGroup> _CityGMLGroups_ObjectType = new List<MgdPluginGroup>();
        //! bradavio group list.
        public List<MgdPluginGroup> _CityGMLGroups_ProjectName = new List<MgdPluginGroup>();

        //! full file pathname(utf8) of VDC(need the unit scale)
        public string m_VDCFilePath = string.Empty;
        //! vdc group name.
        public string m_VDCGroup = string.Empty;

        //! the missing referenced files for the import Citygml
        private Dictionary<string, List<MgdPluginGroup>> _missingModels = new Dictionary<string, List<MgdPluginGroup>>();
        /// <summary>
        /// Static, so one path is shared by every controller instance in the process.
        /// </summary>
        private static string currentDwgPath = string.Empty;

        // Setter and Getter
        public List<string> materialList
        {
            get { return _materialList; }
            set { _materialList = value; }
        }
        public List<string> materialLocalList
        {
            get { return _materialLocalList; }
            set { _materialLocalList = value; }
        }        

        //! full file pathname(utf8) of import options
        public string transformParams = string.Empty;
        //! Filter for creating the sub groups
        public string mFilterSubGroup = string.Empty;
        //! identify need creating the sub groups
        public bool mCreateSubGroups = true;
        //! identify need importing object information
        public bool mCreateInfo = true;
        //! the position of the inserted dwg
        public double[] mPosition = new double[3];
        //! the scale of the inserted dwg
        public double[] mScale = new double[3];
        //! the rotate angle of the inserted dwg
        public double[] mRotation = new double[3];
        //! identify need using the unit scale
        public bool mAutoScale;

        /// <summary>
        /********************************************
        * function:  Constructor
        * @param  none
        * @return void
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        public CityGMLController()
        {
            // The dialog receives this controller, so controller and dialog are wired to each
            // other from construction on.
            dlg = new CityGMLDialog(this);
        }
       
        //! <summary>
        //! set park name(utf8)
        //! </summary>
        //! <param name="path">the full file pathname(UTF16)</param>
        //! <returns>void</returns>
        public static void SetCurrentDwgName(string path)
        {
            // Overwrites the shared path for all instances.
            currentDwgPath = path;
        }
        
        //! <summary>
        //! get park name(utf8)
        //! </summary>
        //! <returns>park name</returns>
        public static string GetCurrentDwgName()
        {
            return currentDwgPath;
        }

        // dialogs 
        /// <summary>
        /********************************************
        * function: showDialog to set import mode
        *  
        * @param   none
        * 
        * @return int the DialogResult value
        * 
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        public int showDialog()
        {
            // The callback is handed over before the dialog opens so that it can translate its
            // texts while being shown.
            dlg.getTranslationCb = getTranslationCb;

            // Blocks until the modal dialog closes. The DialogResult is returned as its integer
            // value.
            return (int)dlg.ShowDialog();
        }

        private string _helpFilePath;

        /// <summary>
        ////! this function is used to set or get the file pathname of the help file
        /// </summary>
        public string helpFilePath
        {
            get { return _helpFilePath; }
            set { _helpFilePath = value; }
        }
        /// <summary>
        /********************************************
        * function: showHelp to open help file
        *  
        * @param   none
        * 
        * @return
        * 
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        public void showHelp()
        {
            // Process.Start opens the file with its associated program. A null or empty path makes
            // it throw here.
            Process.Start(_helpFilePath);
        }

        /// <summary>
        /********************************************
        * function: the function for getting target language
        * 
        * @param  
        * string genericString: the origin English string
        * @return
        * string : the string of target language
        * 
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        public string getTranslation(string genericString)
        {
            try
            {
                string retString = genericString;

                // An untranslated key is returned unchanged, so the English text serves as the
                // fallback.
                if (translations.ContainsKey(genericString))
                {
                    retString = translations[genericString];
                }

                return retString;
            }
            catch (Exception ex)
            {
                // An exception is shown and turns into an empty string rather than the original
                // text.
                MessageBox.Show(ex.Message + ex.StackTrace);
                return "";
            }

        }

        public void OnReaderEventMessage(int mode, int value, string message)
        {
            // Forwards reader events unchanged, using the same mode codes as the set_*Process
            // helpers.
            dlg.OnReaderEventMessage(mode, value, message);
        }

        //! the missing referenced files for the import Citygml.
        public Dictionary<string, List<MgdPluginGroup>> missingModels
        {
            get { return _missingModels; }
            set { _missingModels = value; }
        }

        //! file check status
        private enum MISSING_FILE_STATUS
        {
            //! The file doesn't miss
            NOT_MISSING = 0,
            //! The file misses firstly.
            MISSING_FIRST = 1,
            //! The file misses secondly
            MISSING_SECOND = 2
        };
        /// <summary>
        /********************************************
        * function: check the existence of the file and add it to the missing referenced files list if it doesn't exist.
        * 
        * @param  
        * filePathName: the pathname of the checked file
        * @return
        * enum type value MISSING_FILE_STATUS
        * 
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        private MISSING_FILE_STATUS checkFileExist(string filePathName)
        {
            // Only reads _missingModels and never adds to it. The caller must insert the path for
            // a later check to report MISSING_SECOND.
            try
            {
                MISSING_FILE_STATUS fileStatus = MISSING_FILE_STATUS.NOT_MISSING;
                // An empty path is treated as not missing and is never checked on disk.
                if (filePathName.Length == 0)
                {
                    return fileStatus;
                }
                bool bExists = File.Exists(filePathName);

                // MISSING_FIRST means the path is not yet a key in _missingModels. MISSING_SECOND
                // means the path is already recorded there.
                if (!bExists)
                {
                    if (!_missingModels.ContainsKey(filePathName))
                    {
                        fileStatus = MISSING_FILE_STATUS.MISSING_FIRST;
                    }
                    else
                    {
                        fileStatus = MISSING_FILE_STATUS.MISSING_SECOND;
                    }
                }

                return fileStatus;
            }

            catch (Exception ex)
            {
                // Any exception, for example a null path, is shown to the user and reported as not
                // missing.
                MessageBox.Show(ex.Message + ex.StackTrace);
                return MISSING_FILE_STATUS.NOT_MISSING;
            }
        }
        public void ReportError(string message, string title)
        {
            // Save for later, so if the dialog we are currently attempting to create generates an that can't be reported (like if it doesn't support the property that we are setting)
            dlg.LastErrorMessage = message;

            // Report the error immediately if the dialog itself does not support error handling
            if (!dlg.SupportsErrorHandling)
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        /// <summary>
        /********************************************
        * function: deleted because the import action used the naive test
        * @param 
        * string strVDCfile
        * string strGroup
        * int mode
        * List<MgdPluginGroup> mgdXmlGroups       
        * @return
        ********************************************/
        /// </summary>
        public bool set_GroupCityGMLModel(string strLandXmlFile, string strGroup, int mode, List<MgdPluginGroup> mgdXmlGroups)
        {
           
            return false;

        }

        /// <summary>
        /********************************************
        * function: set bradavio groups to the dialog and controller.
        * @param 
        * int nGroupType: the type of groups
        * List<MgdPluginGroup> mgdXmlGroups: the bradavio groups
        * @return bool
        *  
        * @example
        * when the objects of line string layer in the data are grouped by layername,
        * and all the sub groups of the grouping are the same with the bradavio group.
        * import mode is creating 'Object Layer' as a sub group of each bradavio group
        * nGroupType is 2, and mgdXmlGroups passes the group information back.
        * if the objects are not grouped, the bradavio groups need to select or to
        * crate by user.
        * nGroupType is 4, and mgdXmlGroups passes all group information back
        *
        ********************************************/
        /// </summary>
        public bool set_GroupCityGMLModel(int nGroupType, List<MgdPluginGroup> mgdXmlGroups)
        {
            int i;
            // Group type codes: 1 is object type, 2 is name, 3 is color and 4 is project name. Any
            // other code leaves all lists untouched and returns false.
            switch (nGroupType)
            {
                // select or create bradavio groups
                case 4:
                    // The stored list is cleared and refilled rather than replaced. It keeps its
                    // own list object, so later changes to the caller's list do not affect it,
                    // although the group objects themselves are shared.
                    _CityGMLGroups_ProjectName.Clear();

                    for (i = 0; i < mgdXmlGroups.Count; i++)
                    {
                        _CityGMLGroups_ProjectName.Add(mgdXmlGroups[i]);
                    }
                    break;
                case 3:
                    _CityGMLGroups_Color.Clear();

                    for (i = 0; i < mgdXmlGroups.Count; i++)
                    {
                        _CityGMLGroups_Color.Add(mgdXmlGroups[i]);
                    }
                    break;
                case 2:
                    _CityGMLGroups_Name.Clear();

                    for (i = 0; i < mgdXmlGroups.Count; i++)
                    {
                        _CityGMLGroups_Name.Add(mgdXmlGroups[i]);
                    }
                    break;
                case 1:
                    _CityGMLGroups_ObjectType.Clear();

                    for (i = 0; i < mgdXmlGroups.Count; i++)
                    {
                        _CityGMLGroups_ObjectType.Add(mgdXmlGroups[i]);
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /********************************************
        * function: get the bradavio group list when importing the Citygml line string layer .
        * 
        * @param  
        * none
        * @return
        * List<MgdPluginGroup> value of the group list
        * 
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        public List<MgdPluginGroup> getGroups()
        {
            // Only project level groups
            if (!mCreateSubGroups)
            {
                return _CityGMLGroups_ProjectName;
            }
            else
            {
                // The filter must match "Color", "Name" or "Object Type" exactly, including case
                // and the space. Otherwise null is returned, so callers must handle null.
                if (mFilterSubGroup == "Color")
                    return _CityGMLGroups_Color;
                else if (mFilterSubGroup == "Name")
                    return _CityGMLGroups_Name;
                else if (mFilterSubGroup == "Object Type")
                    return _CityGMLGroups_ObjectType;

                return null;
            }
        }
        /// <summary>
        /********************************************
        * function:  get bradavio group list for different group mode.
        * @param  
        * @param  
        * int nGroupType: the group mode.
        * ref List<MgdPluginGroup> curGroup: the bradavio group list
        * @return void
        * 
        * @note
        * =============================================
        * Modification Record :
        *     @00 with common
        ********************************************/
        /// </summary>
        public void getGroups(int nGroupType, ref List<MgdPluginGroup> curGroup)
        {
             // Uses the same type codes as set_GroupCityGMLModel. An unknown code sets curGroup to
             // null.
             if (nGroupType == 3)
            {
                curGroup = _CityGMLGroups_Color;
            }
            else if (nGroupType == 2)
            {
                curGroup = _CityGMLGroups_Name;
            }
            else if (nGroupType == 1)
            {
                curGroup = _CityGMLGroups_ObjectType;
            }
            else if (nGroupType == 4)
            {
                curGroup = _CityGMLGroups_ProjectName;
            }
            else
            {
                curGroup = null;
            }

        }

        /// <summary>
        ///  get the index of material name.
        /// </summary>
        /// <param name="materialName">the material name</param>
        /// <returns>the index value</returns>
        //! <remarks>
        //! Note: The index is used to identify whether material is from the include file(material_library.xml) or not.
        //! The negative value of the index minus two is the index value of the material in the material list
        //! when the value less than -1.
        //! The index value of the material in the material local list if the value greater than -1, and -1 if not found.
        //! </remarks>
        public int getMaterialIndex(string materialName)
        {
            try
            {
                if (materialName == "<Object Color>")
                {
                    return 32767;
                }
                int iFind = -1;

                // The library list is searched first, so a name present in both lists is always
                // reported as a library material.
                int iFinded = _materialList.FindIndex(m => m == materialName);
                if (iFinded != -1)
                {
                    iFind = -(iFinded + 2);
                }
                else
                {
                    iFind = _materialLocalList.FindIndex(m => m == materialName);
                }
                return iFind;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message+ex.StackTrace);
                return -1;
            }
        }
         /// <summary>
        ////! this function is used to set text log of import information to the import dialog for different step
        ////! @param InforLog is text log of information of Citygml importing process.
        ////! @param int is the step value of importing process.
        /// </summary>
        public void set_InforLog(string InforLog, int nMode)
        {
            // An empty message clears the accumulated log instead of appending. Non-empty messages
            // each end with a newline.
            if (InforLog.Length > 0)
            {
                m_inforLog += InforLog + System.Environment.NewLine;
            }
            else
            {
                m_inforLog = string.Empty;
            }
            // The mode is updated on both paths, including when the log is cleared.
            m_inforMode = nMode;
        }

        /// <summary>
        ////! this function is used to set the processing information without progress value to the import dialog
        ////! @param the short information text
        /// </summary>
        public void set_ProcessInfor(string ProcessInfor)
        {
            
            // Mode 3 is the same code set_EndProcess sends. Here it is sent with a count of 0, so
            // it carries text only.
            dlg.OnReaderEventMessage(3, 0, ProcessInfor);
        }
        /// <summary>
        ////! this function is used to start import process
        ////! @param ProcessInfor is the short information text
        ////! @param numtTotalObject is the total count for the import action
        /// </summary>
        public void set_BeginProcess(string ProcessInfor, int numtTotalObject)
        {

            // Dialog message modes: 1 starts a run with the total count, 2 reports the current
            // count, and 3 ends a step with the processed count.
            dlg.OnReaderEventMessage(1, numtTotalObject, ProcessInfor);
        }
        /// <summary>
        ////! this function is used to send current processing progress value
        ////! @param ProcessInfor is the short information text
        ////! @param numtTotalObject is the current processed count
        /// </summary>
        public void set_RunProcess(string ProcessInfor, int numtObject)
        {
            dlg.OnReaderEventMessage(2, numtObject, ProcessInfor);
        }
        /// <summary>
        ////! this function is used to notice processed the count of process
        ////! @param ProcessInfor is the short information
        ////! @param numtTotalObject is the processed count of this step
        /// </summary>
        public void set_EndProcess(string ProcessInfor, int numtObject)
        {
            dlg.OnReaderEventMessage(3, numtObject, ProcessInfor);
        }
        /// <summary>
        ////! this function is used to identify whether the import mode is cut mode or not.
        ////! @param none
        ////! @return bool
        ////! @remarks
        ////! Note:The cut mode removes the objects outside the extents of inserted DWG block.
        ////! if value is "true" the data import and cut mode, the others ignore the data out of extents
        /// </summary>
        public bool get_SupportsCutMode()
        {
            // The cut-mode setting is held by the dialog, so this reads the dialog's current
            // state.
            return dlg.SupportsCutMode;


        }
         /// <summary>
        ////! is numeric check 
        ////! @param object expression
        ////! @param retNum: double type number
        ////! @return bool value
        /// </summary>
        public static bool IsNumeric(Object expression, out double retNum)
        {
            // InvariantCulture fixes the decimal point as '.' whatever the user's locale is.
            // NumberStyles.Any also accepts thousands separators, signs and exponents. A failed
            // parse sets retNum to 0.
            return Double.TryParse(Convert.ToString(expression),
                NumberStyles.Any, CultureInfo.InvariantCulture, out retNum);
        }
        /// <summary>
        /********************************************
        * function: set parameter params from GUI
        * 
        * @param  
        * string str: the param string of parameter params
        * 
        * @return
        * int value for returning state
        *  
        * @remarks
        * =============================================
        * Modification Record :
        *     @00 with common
        * ==============================================
        ********************************************/
        /// </summary>
        public int settransformParams(string str)
        {
            bool isNum = true;
            try
            {
                // An empty argument keeps and re-parses the previously stored string, so a second
                // call with "" repeats the last parse.
                if (str.Length > 0)
                {
                    transformParams = str;
                }
                string[] retStr = transformParams.Split('|');
                if (retStr.Length >= 3)
                {
                    string[] strvlu = null;
                    // Each field may use ';' or ',' between its three numbers. A field containing
                    // ';' is always split on ';', so commas inside it reach the parser.
                    if (retStr[0].Contains(";"))
                    {
                        strvlu = retStr[0].Split(';');
                    }
                    else
                    {
                        strvlu = retStr[0].Split(',');
                    }
                    // A triple with fewer than three values is skipped silently, and the array
                    // keeps its earlier values.
                    if (strvlu.Length >= 3)
                    {
                        // The out arguments write straight into the member arrays. A failed triple
                        // therefore leaves zeros or partial values in place before the early
                        // return.
                        isNum &= IsNumeric(strvlu[0], out mPosition[0]);
                        isNum &= IsNumeric(strvlu[1], out mPosition[1]);
                        isNum &= IsNumeric(strvlu[2], out mPosition[2]);
                        // isNum accumulates across all three triples. Because the position is
                        // checked first, a scale failure can only be reported after the position
                        // succeeded.
                        if (!isNum)
                        {
                            return -1;
                        }
                    }
                    if (retStr[1].Contains(";"))
                    {
                        strvlu = retStr[1].Split(';');
                    }
                    else
                    {
                        strvlu = retStr[1].Split(',');
                    }
                    if (strvlu.Length >= 3)
                    {
                        isNum &= IsNumeric(strvlu[0], out mScale[0]);
                        isNum &= IsNumeric(strvlu[1], out mScale[1]);
                        isNum &= IsNumeric(strvlu[2], out mScale[2]);
                        if (!isNum)
                        {
                            return -2;
                        }
                    }
                    if (retStr[2].Contains(";"))
                    {
                        strvlu = retStr[2].Split(';');
                    }
                    else
                    {
                        strvlu = retStr[2].Split(',');
                    }
                    if (strvlu.Length >= 3)
                    {
                        isNum &= IsNumeric(strvlu[0], out mRotation[0]);
                        isNum &= IsNumeric(strvlu[1], out mRotation[1]);
                        isNum &= IsNumeric(strvlu[2], out mRotation[2]);
                        if (!isNum)
                        {
                            return -3;
                        }
                    }
                    // Convert.ToInt32 throws on non-numeric text. That throw lands in the catch
                    // and returns 0, after position, scale and rotation are already stored.
                    if (retStr.Length > 3)
                    {
                        // A value of 1 enables the unit scale. Any other integer disables it.
                        mAutoScale = (1 == Convert.ToInt32(retStr[3]));
                    }
                    if (retStr.Length > 4)
                    {
                        // Only the exact text "1" turns these flags on. Any other value, including
                        // "true", turns them off.
                        mCreateSubGroups = retStr[4] == "1";
                    }
                    if (retStr.Length > 5)
                    {
                        mCreateInfo = retStr[5] == "1";
                    }
                    // The filter string is stored as given and must match one of the names
                    // getGroups compares against.
                    if (retStr.Length > 6)
                        mFilterSubGroup = retStr[6];
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        ////! the function is used to create dlg from CityGML reader dotnet project and callback from delegate.
        /// </summary>
        /// <param name="strFilter">Legacy parameter.</param>
        /// <param name="bCreateSubGroup">identify need creating the sub groups</param>
        /// <param name="bImportInfo">identify need importing object information</param>
        /// <param name="strPxyz">position parameter string for inserted dwg</param>
        /// <param name="strRxyz">rotation parameter string for inserted dwg</param>
        /// <param name="strSxyz">scale parameter string for inserted dwg</param>
        /// <param name="strFilePath">Legacy parameter</param>
        /// <param name="strGroupName">Legacy parameter</param>
        /// <param name="mode">Import mode(0-RCDB, 1-DWG VM)</param>
        public void setVMParam(string strFilter, bool bCreateSubGroup, bool bImportInfo, string strPxyz, string strRxyz, string strSxyz, string strFilePath, string strGroupName, int mode)
        {
            // Does nothing when no dialog exists.
            if (dlg != null)
            {
                dlg.setVMParam(strFilter, bCreateSubGroup, bImportInfo, strPxyz, strRxyz, strSxyz, strFilePath, strGroupName, mode);
            }
        }
    }
}
