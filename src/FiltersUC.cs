/*
 * Base user control for one filter step; subclasses override Start to run their filter on the
 * named file, and here Start does nothing.
 */
namespace Distortion
{
    using System.ComponentModel;
    using System.Windows.Forms;


	public class FiltersUC : UserControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FiltersUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FiltersUC";
			this.Size = new System.Drawing.Size(480, 75);
			this.ResumeLayout(false);

		}

		public FiltersUC()
		{
			InitializeComponent();
		}

		public virtual void Start(string fileName)
		{
			
		}
	}
}
