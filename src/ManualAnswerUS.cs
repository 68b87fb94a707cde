/*
 * Shows one answer row: a read-only 順 box, an editable drop-down of answer choices and a 成否 mark.
 * The 順, 解答 and 成否 properties read and write the controls' text directly, so the controls hold the
 * only copy of these values. Setting either candidate rebuilds the drop-down list, and picking an
 * entry copies its text into 解答, which raises PropertyChanged for listeners.
 */
namespace Distortion
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    public class ManualAnswerUS : UserControl, INotifyPropertyChanged
    {
        private IContainer components;
        private ComboBox 解答ComboBox;
        private TextBox 順TextBox;
        private Label 成否Label;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.解答ComboBox = new ComboBox();
            this.順TextBox = new TextBox();
            this.成否Label = new Label();
            base.SuspendLayout();
            this.解答ComboBox.FormattingEnabled = true;
            this.解答ComboBox.Location = new System.Drawing.Point(67, 6);
            this.解答ComboBox.Name = "解答ComboBox";
            this.解答ComboBox.Size = new System.Drawing.Size(197, 20);
            this.解答ComboBox.TabIndex = 0;
            this.解答ComboBox.Validating += new CancelEventHandler(this.解答ComboBox_Validating);
            this.解答ComboBox.SelectedIndexChanged += new EventHandler(this.解答ComboBox_SelectedIndexChanged);
            this.解答ComboBox.TextUpdate += new EventHandler(this.解答ComboBox_TextUpdate);
            this.順TextBox.BackColor = Color.White;
            this.順TextBox.Location = new System.Drawing.Point(2, 6);
            this.順TextBox.Name = "順TextBox";
            this.順TextBox.ReadOnly = true;
            this.順TextBox.Size = new System.Drawing.Size(59, 19);
            this.順TextBox.TabIndex = 1;
            this.成否Label.AutoSize = true;
            this.成否Label.Font = new System.Drawing.Font("ＭＳ ゴシック", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.成否Label.ForeColor = System.Drawing.Color.Blue;
            this.成否Label.Location = new System.Drawing.Point(271, 3);
            this.成否Label.Name = "成否Label";
            this.成否Label.Size = new System.Drawing.Size(41, 27);
            this.成否Label.TabIndex = 2;
            this.成否Label.Text = "○";
            this.成否Label.TextChanged += new EventHandler(this.成否Label_TextChanged);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.成否Label);
            base.Controls.Add(this.順TextBox);
            base.Controls.Add(this.解答ComboBox);
            base.Name = "ManualAnswerUS";
            base.Size = new System.Drawing.Size(319, 32);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ManualAnswerUS()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Recolors the mark when its text changes: exactly "×" turns it red, and any other text,
        /// including the initial "○" or empty text, turns it blue.
        /// </summary>
        private void 成否Label_TextChanged(object sender, EventArgs e)
        {
            if (this.成否Label.Text == "×")
            {
                this.成否Label.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.成否Label.ForeColor = System.Drawing.Color.Blue;
            }
        }

        private void 解答ComboBox_TextUpdate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The chosen text goes through the 解答 setter instead of staying only in the combo box, so
        /// a user selection raises PropertyChanged.
        /// </summary>
        private void 解答ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.解答 = this.解答ComboBox.Text;
        }

        private void 解答ComboBox_Validating(object sender, CancelEventArgs e)
        {
        }

        public string 順
        {
            get
            {
                return this.順TextBox.Text;
            }
            set
            {
                this.順TextBox.Text = value;
            }
        }

        public string 解答
        {
            get
            {
                return this.解答ComboBox.Text;
            }
            // The combo box text is written only when it differs, but PropertyChanged is raised on
            // every assignment, changed or not.
            set
            {
                if (this.解答ComboBox.Text != value)
                {
                    this.解答ComboBox.Text = value;
                }
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("解答"));
                }
            }
        }

        public string 成否
        {
            get
            {
                return this.成否Label.Text;
            }
            set
            {
                this.成否Label.Text = value;
            }
        }

        /// <summary>
        /// Each candidate setter stores its value and replaces the whole DataSource, so a null
        /// candidate shows as "" and index 0 is always the empty entry.
        /// </summary>
        public string Candidate1
        {
            get
            {
                return this._Candidate1;
            }
            set
            {
                this._Candidate1 = value;
                // While only one candidate is set, the other slot holds ""; the list always has
                // three entries.
                this.解答ComboBox.DataSource = new string[] { "", this._Candidate1 ?? "", this._Candidate2 ?? "" };
            }
        }

        public string Candidate2
        {
            get
            {
                return this._Candidate2;
            }
            set
            {
                this._Candidate2 = value;
                this.解答ComboBox.DataSource = new string[] { "", this._Candidate1 ?? "", this._Candidate2 ?? "" };
            }
        }

        private string _Candidate1;
        private string _Candidate2;
    }
}
