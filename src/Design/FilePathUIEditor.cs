using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Lets the user pick a file from the property grid and gives back its path.
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				// A cancelled pick leaves the value as it was.
				if ( dialog.ShowDialog() == DialogResult.OK )
					return dialog.FileName;
			}

			return value;
		}
	}
}
