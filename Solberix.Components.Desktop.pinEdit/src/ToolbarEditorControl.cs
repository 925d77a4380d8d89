/*
 * Gives a design-time editor that opens a modal form over a toolbar value and returns what the
 * form holds afterwards, plus a toolbar type that stores items keyed by each item's Id.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
namespace Solberix.Components.Desktop.pinEdit
{
	public class ToolbarEditorControl : UITypeEditor
	{

		public ToolbarEditorControl()
		{
		}


		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal makes the property grid show a button that calls EditValue.
			return UITypeEditorEditStyle.Modal;
		}


		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object oValue = RuntimeHelpers.GetObjectValue(value);

			IWindowsFormsEditorService editorService = null;
			if (provider != null)
			{
				editorService = (IWindowsFormsEditorService) (provider.GetService(typeof(IWindowsFormsEditorService)));
			}
			// Without the editor service, such as outside a designer, the value comes back
			// unchanged.
			if (editorService != null)
			{
				ToolbarEditorFormControl toolbarEditorForm = new ToolbarEditorFormControl();

				toolbarEditorForm.Toolbar = RuntimeHelpers.GetObjectValue(value);
				editorService.ShowDialog(toolbarEditorForm);
				// The form's Toolbar is returned whatever the dialog result.
				return toolbarEditorForm.Toolbar;
			}
			return value;
		}

	}

	public class ToolbarControl
	{
		private Microsoft.VisualBasic.Collection objToolbar;
		private string m_sID;

		public ToolbarControl(string sId)
		{
			objToolbar = new Microsoft.VisualBasic.Collection();
			m_sID = sId;
		}

		public string Id
		{
			get
			{
				return m_sID;
			}
		}

		public object Add(ToolbarItemControl objToolbarItem)
		{
			// A second item with an existing Id makes the collection's Add throw.
			objToolbar.Add(objToolbarItem, objToolbarItem.Id);
			return null;
		}

		public Microsoft.VisualBasic.Collection Items()
		{
			return objToolbar;
		}
	}
}
