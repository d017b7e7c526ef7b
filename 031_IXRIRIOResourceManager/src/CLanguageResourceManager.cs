using IXRIRIO.BaseResourceManager;
using IXRIRIO.TurboDataSet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace IXRIRIO.ResourceManager
{
    /// <summary>
    /// Ressource manager, contains translations, allows you to switch to different languages
    /// </summary>
    /// <remarks>Resource-Manager, haelt Uebersetzungen, ermoeglicht Wechsel zwischen den verschiedenen Sprachen</remarks>
    [System.Diagnostics.DebuggerDisplay("Quelle = {sourceDebug}; Ak.Sprache = {currentLanguage}; Sprachen = {availableLangDebug}")]
    public class CLanguageResourceManager : CBaseLanguageResourceManager
    {
        /// <summary>
        /// load from CTurboDataTable
        /// </summary>
        public CLanguageResourceManager(CTurboDataTable a_LanguageTable) : base(a_LanguageTable)
        {
        }

        /// <summary>
        /// load from a XML file
        /// </summary>
        public CLanguageResourceManager(string a_strXMLFile)
        {
            try
            {
                loadFromXMLFile(a_strXMLFile);
            }
            catch (FileNotFoundException e)
            {
                MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Set the right Labels and StringValues to the GUI
        /// </summary>
        /// <param name="a_Form">Current Form</param>
        public void initForm(Form a_Form)
        {
            translateControl(a_Form);
        }

        /// <summary>
        /// Set the right Labels and StringValues to the GUI
        /// </summary>
        public void initForm(Control a_Form)
        {
            translateControl(a_Form);
        }
       
        /// <summary>
        /// Modifies the control sourrucing the text of every control to the currenct language
        /// </summary>
        /// <param name="a_Control">the control to be modified</param>
        private void translateControl(Control a_Control)
        {
            if (a_Control.Name != string.Empty)
            {
                string l_LabelName = getString(a_Control.Name, true);
                if (l_LabelName != null)
                {
                    a_Control.Text = l_LabelName;
                }
            }
            PropertyInfo[] propertyList = a_Control.GetType().GetProperties();
            foreach (PropertyInfo myPropertyInfo in propertyList)
            {
                Type listType = myPropertyInfo.PropertyType.GetInterface("IList");

                if (listType != null && myPropertyInfo.CanRead)
                {
                    System.Collections.IList subControls = myPropertyInfo.GetValue(a_Control, null) as System.Collections.IList;
                    if(subControls != null)
                    {
						foreach (var item in subControls)
                        {
                            if (item is Control)
                            {
                                this.translateControl((Control)item);
                            }
                            if (item is ToolStripItem)
                            {
                                this.translateToolStrip((ToolStripItem)item);
                            }
                        }
					}
                }
            }
        }


        /// <summary>
        /// Modifies the toolstrip items sourrucing the text of every ToolStripItem to the currenct language
        /// </summary>
        /// <param name="a_toolStripItem">the ToolStripItemitems to be modified</param>
        private void translateToolStrip(ToolStripItem a_toolStripItem)
        {
            if (a_toolStripItem.Text != string.Empty && a_toolStripItem.Name != string.Empty)
            {
				string l_LabelName = getString(a_toolStripItem.Name, true);
                if (l_LabelName != null)
                {
                    a_toolStripItem.Text = l_LabelName;
                }
            }
            if (a_toolStripItem.ToolTipText != string.Empty && a_toolStripItem.Name != string.Empty)
            {
				string l_ToolTip = getString(a_toolStripItem.Name + "_ToolTip", true);
                if (l_ToolTip != null)
                {
                    a_toolStripItem.ToolTipText = l_ToolTip;
                }
            }
            PropertyInfo[] propertyList = a_toolStripItem.GetType().GetProperties();
            foreach (PropertyInfo myPropertyInfo in propertyList)
            {
                Type listType = myPropertyInfo.PropertyType.GetInterface("IList");

                if (listType != null && myPropertyInfo.CanRead)
                {
                    IList subControls = myPropertyInfo.GetValue(a_toolStripItem, null) as IList;
                    if(subControls != null)
                    {
						foreach (object item in subControls)
						{
							if (item is Control)
							{
								this.translateControl((Control)item);
							}
							if (item is ToolStripItem)
							{
								this.translateToolStrip((ToolStripItem)item);
							}
						}
					}
                }
            }
        }
    }
}
