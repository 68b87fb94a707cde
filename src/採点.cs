/*
 * Scores a listening test: the user picks a saved project, types one answer per trial, and the
 * form compares those answers with the project's stored ones. Picking a project in the list
 * rebuilds the shared questionaries list, one blank row per stored answer, and binds it to a
 * repeater of ManualAnswerUS controls. The scoring button then writes marks into the same rows and
 * rebinds them. It shows the result with a one-degree-of-freedom chi-square test from Accord
 * against guessing. The delete button removes the chosen project from Project.Projects and saves
 * the list.
 */
namespace Distortion
{
    using Accord.Statistics.Distributions.Univariate;
    using Microsoft.VisualBasic.PowerPacks;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Scoring form: choose a saved project, enter one answer per trial and compare them with the
    /// project's stored answers.
    /// </summary>
    public class 採点 : Form
    {
        /// <summary>
        /// Rows being scored, in trial order. Null until CurrentChanged first runs, and scoring
        /// returns early while it is null.
        /// </summary>
        private List<Questionary> questionaries;
        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ListBox listBox1;
        private Button 削除Button;
        private Button 閉じるButton;
        private Button 採点Button;
        private TextBox textBox1;
        private BindingSource manualProjectBindingSource;
        private DataRepeater answerRepeater;
        private BindingSource questionaryBindingSource;
        private ManualAnswerUS manualAnswerUS1;

        public 採点()
        {
            this.InitializeComponent();
        }

        private void 採点_Load(object sender, EventArgs e)
        {
            // Setting DataSource below makes the binding select a project, and its CurrentChanged
            // handler builds that project's rows.
            Project.LoadProjects();
            List<Project> projects = Project.Projects;
            // With no projects the binding keeps its design-time type, so the list stays empty.
            if ((projects != null) && (projects.Count > 0))
            {
                this.manualProjectBindingSource.DataSource = projects;
            }
        }

        private void 閉じるButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void 削除Button_Click(object sender, EventArgs e)
        {
            // Current is null when the list is empty, so the delete does nothing then.
            ManualProject current = (ManualProject)this.manualProjectBindingSource.Current;
            if (current != null)
            {
                if (MessageBox.Show("プロジェクト（" + current.Title + ")を削除しても良いでしょうか？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The project is removed and the list is saved to storage before the list box
                    // is rebound.
                    Project.Projects.Remove(current);
                    Project.SaveProjects();
                    // Swapping in an empty list first makes the binding reload the same Projects
                    // list after removal.
                    this.manualProjectBindingSource.DataSource = new List<Project>();
                    this.manualProjectBindingSource.DataSource = Project.Projects;
                    base.Refresh();
                }
            }
        }

        /// <summary>
        /// EndEdit commits the row being edited so the last typed answer is counted.
        /// </summary>
        private void 採点Button_Click(object sender, EventArgs e)
        {
            this.questionaryBindingSource.EndEdit();
            ManualProject current = (ManualProject)this.manualProjectBindingSource.Current;
            // Returns when no project is selected or its rows have not been built yet.
            if ((current == null) || (this.questionaries == null))
            {
                return;
            }
            int correctCount = 0;
            int answerCount = 0;
            // The first pass counts only out-of-choice answers; answerCount is reset and reused
            // for a different count later.
            for (int i = 0; i < this.questionaries.Count; i++)
            {
                // Marks answers that are neither name and not blank, for example a typed
                // misspelling, with "■" so the user can review them.
                if (((this.questionaries[i].Answer != current.NameA) && (this.questionaries[i].Answer != current.NameB)) && (this.questionaries[i].Answer.Length != 0))
                {
                    answerCount++;
                    this.questionaries[i].Correct = "■";
                }
            }
            // Here answerCount is the number of rows just marked "■".
            if (answerCount > 0)
            {
                // Swapping the source and back forces the repeater to redraw the "■" marks.
                this.questionaryBindingSource.DataSource = new Questionary("", "", "", "");
                this.questionaryBindingSource.DataSource = this.questionaries;
                // Declining stops before scoring, and the "■" marks stay on the rows.
                if (MessageBox.Show("選択肢以外の回答（■を付けました）が有ります。それでも続けますか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            if (MessageBox.Show("採点を開始しても良いですか？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Recounts from scratch: every non-blank answer, whether or not it matches a name.
                answerCount = 0;
                for (int j = 0; j < this.questionaries.Count; j++)
                {
                    if (this.questionaries[j].Answer.Length != 0)
                    {
                        answerCount++;
                    }
                }
                // The counts only warn; 5 or fewer skips the verdict below, and 6–9 warns of low
                // precision.
                if (answerCount <= 5)
                {
                    if (MessageBox.Show("解答数が５以下ですので、有意差判定は行いませんが、それでも続けますか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else if ((answerCount < 10) && (MessageBox.Show("解答数が１０以下ですので、有意差判定の精度は低くなります。それでも続けますか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes))
                {
                    return;
                }
                // index follows the foreach position so it can address the row paired with each
                // stored answer.
                int index = 0;
                // Also resets correctCount; wrongCount counts only non-blank mismatches, so blanks
                // are left out of the test.
                int wrongCount = correctCount = 0;
                // Detached while Correct is written, then rebound so the marks show.
                this.questionaryBindingSource.DataSource = new List<Questionary>();
                // Walks the stored answers by position; questionaries was built with one row per
                // entry, so the indices match.
                foreach (string str in current.Answer)
                {
                    if (str == this.questionaries[index].Answer)
                    {
                        this.questionaries[index].Correct = "○";
                        correctCount++;
                    }
                    else if (this.questionaries[index].Answer.Length != 0)
                    {
                        this.questionaries[index].Correct = "×";
                        wrongCount++;
                    }
                    index++;
                }
                this.questionaryBindingSource.DataSource = this.questionaries;
                {
                    // Example: 12 stored answers with 2 left blank, 8 right and 2 wrong gives 12
                    // questions, 10 valid answers and 8 correct.
                    string message = current.Answer.Count + "問中、" + (correctCount + wrongCount) + "の有効回答数で、" + correctCount + "の正答でした。";
                    message = message + Environment.NewLine;
                    // Same threshold as the check above: at least 6 valid answers.
                    if ((correctCount + wrongCount) >= 6)
                    {
                        // Chi-square against a 50% guess rate, (2c−n)²/n. Example: 8 correct of 10
                        // gives 4·3·3/10 = 3.6.
                        double x = 4.0 * (correctCount - (correctCount + wrongCount) / 2.0) * (correctCount - (correctCount + wrongCount) / 2.0) / (correctCount + wrongCount);
                        ChiSquareDistribution distribution = new ChiSquareDistribution(1);
                        // Upper tail with 1 degree of freedom; 3.6 gives p ≈ 0.058, which falls in
                        // the 0.05–0.1 band.
                        double probability = distribution.ComplementaryDistributionFunction(x);
                        message = message + "χ2は" + x + "で、確率ｐは" + probability + "です。";
                        // Bands are checked in order: p above 0.1, then p in (0.05, 0.1], and
                        // otherwise a significant result. Example: 1 correct of 10 gives x =
                        // 4·(1−5)²/10 = 6.4, p below 0.05. With 9 wrong it takes the next branch:
                        // significant, but more often wrong than right.
                        if (probability > 0.1)
                        {
                            message = message + "両者の区別が付いているとは言い難いです。";
                        }
                        else if (probability > 0.05)
                        {
                            message = message + "統計学的には、両者の区別が付いているとは言えませんが、「区別が付く」と言っても恥ずかしいレベルではないです。";
                        }
                        else if (wrongCount > correctCount)
                        {
                            message = message + "統計学的には、両者の区別が付いていると言えるのですが、現実問題、「区別が付く」と言うと恥をかきます。";
                        }
                        else if ((wrongCount + correctCount) < 10)
                        {
                            message = message + "両者の区別は付いています。";
                        }
                        else
                        {
                            message = message + "両者の区別は完全に付いています。";
                        }
                    }
                    MessageBox.Show(message);
                }
            }
        }

        /// <summary>
        /// Resets every answer when the selection changes; rows are numbered "01", "02"… in trial
        /// order.
        /// </summary>
        private void manualProjectBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Row numbers start at 1 and ToString("00") pads them, so the ninth row is "09" and
            // the tenth is "10".
            int num = 1;
            this.questionaries = new List<Questionary>();
            ManualProject current = (ManualProject)this.manualProjectBindingSource.Current;
            // With no project the grid is bound to the empty list and shows no rows.
            if (current == null)
            {
                this.questionaryBindingSource.DataSource = this.questionaries;
            }
            else
            {
                foreach (string str in current.Answer)
                {
                    // Each row gets its two-digit number and the project's NameA and NameB, which
                    // the scoring pass uses as the two valid choices.
                    this.questionaries.Add(new Questionary(num.ToString("00"), "", current.NameA, current.NameB));
                    num++;
                }
                this.questionaryBindingSource.DataSource = this.questionaries;
            }
        }

        private void manualAnswerUS1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to the item template's Layout event in InitializeComponent; the body is
        /// empty.
        /// </summary>
        private void answerRepeater_ItemTemplate_Layout(object sender, LayoutEventArgs e)
        {
        }

        private void manualAnswerUS1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void manualAnswerUS1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// components owns both BindingSources, so disposing it releases them with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a project list on the left; title, delete, score and close controls
        /// top right; the answer repeater below them. listBox1 and the read-only textBox1 show
        /// Title from manualProjectBindingSource. The template control binds Candidate1,
        /// Candidate2, 解答 to Answer, 順 to No and 成否 to Correct on questionaryBindingSource. Both
        /// sources start typed to ManualProject and Questionary, so they show nothing until the
        /// handlers assign lists. Users cannot add or delete repeater items, so the row count stays
        /// equal to the project's stored answers, which the position-based scoring relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.manualProjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.閉じるButton = new System.Windows.Forms.Button();
            this.採点Button = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.削除Button = new System.Windows.Forms.Button();
            this.answerRepeater = new Microsoft.VisualBasic.PowerPacks.DataRepeater();
            this.questionaryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.manualAnswerUS1 = new Distortion.ManualAnswerUS();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.manualProjectBindingSource)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.answerRepeater.ItemTemplate.SuspendLayout();
            this.answerRepeater.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.questionaryBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(530, 430);
            this.splitContainer1.SplitterDistance = 165;
            this.splitContainer1.TabIndex = 0;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.DataSource = this.manualProjectBindingSource;
            this.listBox1.DisplayMember = "Title";
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(3, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(159, 424);
            this.listBox1.TabIndex = 0;
            this.listBox1.ValueMember = "Title";
            // 
            // manualProjectBindingSource
            // 
            this.manualProjectBindingSource.DataSource = typeof(ManualProject);
            this.manualProjectBindingSource.CurrentChanged += new System.EventHandler(this.manualProjectBindingSource_CurrentChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.閉じるButton);
            this.splitContainer2.Panel1.Controls.Add(this.採点Button);
            this.splitContainer2.Panel1.Controls.Add(this.textBox1);
            this.splitContainer2.Panel1.Controls.Add(this.削除Button);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.answerRepeater);
            this.splitContainer2.Size = new System.Drawing.Size(361, 430);
            this.splitContainer2.SplitterDistance = 55;
            this.splitContainer2.TabIndex = 0;
            // 
            // 閉じるButton
            // 
            this.閉じるButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.閉じるButton.BackColor = System.Drawing.SystemColors.Control;
            this.閉じるButton.Location = new System.Drawing.Point(288, 3);
            this.閉じるButton.Name = "閉じるButton";
            this.閉じるButton.Size = new System.Drawing.Size(68, 48);
            this.閉じるButton.TabIndex = 4;
            this.閉じるButton.Text = "閉じる";
            this.閉じるButton.UseVisualStyleBackColor = false;
            this.閉じるButton.Click += new System.EventHandler(this.閉じるButton_Click);
            // 
            // 採点Button
            // 
            this.採点Button.BackColor = System.Drawing.SystemColors.Control;
            this.採点Button.Location = new System.Drawing.Point(129, 28);
            this.採点Button.Name = "採点Button";
            this.採点Button.Size = new System.Drawing.Size(115, 23);
            this.採点Button.TabIndex = 3;
            this.採点Button.Text = "採点";
            this.採点Button.UseVisualStyleBackColor = false;
            this.採点Button.Click += new System.EventHandler(this.採点Button_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.manualProjectBindingSource, "Title", true));
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(241, 19);
            this.textBox1.TabIndex = 2;
            // 
            // 削除Button
            // 
            this.削除Button.BackColor = System.Drawing.SystemColors.Control;
            this.削除Button.Location = new System.Drawing.Point(3, 28);
            this.削除Button.Name = "削除Button";
            this.削除Button.Size = new System.Drawing.Size(115, 23);
            this.削除Button.TabIndex = 0;
            this.削除Button.Text = "プロジェクトの削除";
            this.削除Button.UseVisualStyleBackColor = false;
            this.削除Button.Click += new System.EventHandler(this.削除Button_Click);
            // 
            // answerRepeater
            // 
            this.answerRepeater.AllowUserToAddItems = false;
            this.answerRepeater.AllowUserToDeleteItems = false;
            this.answerRepeater.DataSource = this.questionaryBindingSource;
            this.answerRepeater.Dock = System.Windows.Forms.DockStyle.Fill;
            this.answerRepeater.ItemTemplate.Controls.Add(this.manualAnswerUS1);
            this.answerRepeater.ItemTemplate.Size = new System.Drawing.Size(353, 42);
            this.answerRepeater.ItemTemplate.Layout += new System.Windows.Forms.LayoutEventHandler(this.answerRepeater_ItemTemplate_Layout);
            this.answerRepeater.Location = new System.Drawing.Point(0, 0);
            this.answerRepeater.Name = "answerRepeater";
            this.answerRepeater.Size = new System.Drawing.Size(361, 371);
            this.answerRepeater.TabIndex = 0;
            this.answerRepeater.Text = "dataRepeater1";
            // 
            // questionaryBindingSource
            // 
            this.questionaryBindingSource.DataSource = typeof(Questionary);
            // 
            // manualAnswerUS1
            // 
            this.manualAnswerUS1.Candidate1 = null;
            this.manualAnswerUS1.Candidate2 = null;
            this.manualAnswerUS1.DataBindings.Add(new System.Windows.Forms.Binding("Candidate1", this.questionaryBindingSource, "Candidate1", true));
            this.manualAnswerUS1.DataBindings.Add(new System.Windows.Forms.Binding("Candidate2", this.questionaryBindingSource, "Candidate2", true));
            this.manualAnswerUS1.DataBindings.Add(new System.Windows.Forms.Binding("解答", this.questionaryBindingSource, "Answer", true));
            this.manualAnswerUS1.DataBindings.Add(new System.Windows.Forms.Binding("順", this.questionaryBindingSource, "No", true));
            this.manualAnswerUS1.DataBindings.Add(new System.Windows.Forms.Binding("成否", this.questionaryBindingSource, "Correct", true));
            this.manualAnswerUS1.Location = new System.Drawing.Point(3, 3);
            this.manualAnswerUS1.Name = "manualAnswerUS1";
            this.manualAnswerUS1.Size = new System.Drawing.Size(319, 35);
            this.manualAnswerUS1.TabIndex = 1;
            this.manualAnswerUS1.成否 = "";
            this.manualAnswerUS1.解答 = "";
            this.manualAnswerUS1.順 = "";
            // 
            // 採点
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(530, 430);
            this.Controls.Add(this.splitContainer1);
            this.Name = "採点";
            this.Text = "採点";
            this.Load += new System.EventHandler(this.採点_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.manualProjectBindingSource)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.answerRepeater.ItemTemplate.ResumeLayout(false);
            this.answerRepeater.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.questionaryBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
