namespace Distortion
{
	partial class ManualQuestionaryUC
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.candidate1 = new System.Windows.Forms.CheckBox();
			this.candidate2 = new System.Windows.Forms.CheckBox();
			this.順TextBox = new System.Windows.Forms.TextBox();
			this.成否Label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// candidate1
			// 
			this.candidate1.AutoSize = true;
			this.candidate1.Location = new System.Drawing.Point(65, 5);
			this.candidate1.Name = "candidate1";
			this.candidate1.Size = new System.Drawing.Size(80, 16);
			this.candidate1.TabIndex = 0;
			this.candidate1.Text = "checkBox1";
			this.candidate1.UseVisualStyleBackColor = true;
			// 
			// candidate2
			// 
			this.candidate2.AutoSize = true;
			this.candidate2.Location = new System.Drawing.Point(65, 27);
			this.candidate2.Name = "candidate2";
			this.candidate2.Size = new System.Drawing.Size(80, 16);
			this.candidate2.TabIndex = 1;
			this.candidate2.Text = "checkBox2";
			this.candidate2.UseVisualStyleBackColor = true;
			// 
			// 順TextBox
			// 
			this.順TextBox.BackColor = System.Drawing.Color.White;
			this.順TextBox.Enabled = false;
			this.順TextBox.Location = new System.Drawing.Point(10, 14);
			this.順TextBox.Name = "順TextBox";
			this.順TextBox.Size = new System.Drawing.Size(49, 19);
			this.順TextBox.TabIndex = 2;
			// 
			// 成否Label
			// 
			this.成否Label.AutoSize = true;
			this.成否Label.Font = new System.Drawing.Font("ＭＳ ゴシック", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.成否Label.Location = new System.Drawing.Point(261, 6);
			this.成否Label.Name = "成否Label";
			this.成否Label.Size = new System.Drawing.Size(56, 37);
			this.成否Label.TabIndex = 3;
			this.成否Label.Text = "○";
			// 
			// ManualQuestionaryUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.成否Label);
			this.Controls.Add(this.順TextBox);
			this.Controls.Add(this.candidate2);
			this.Controls.Add(this.candidate1);
			this.Name = "ManualQuestionaryUC";
			this.Size = new System.Drawing.Size(320, 49);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox candidate1;
		private System.Windows.Forms.CheckBox candidate2;
		private System.Windows.Forms.TextBox 順TextBox;
		private System.Windows.Forms.Label 成否Label;
	}
}
