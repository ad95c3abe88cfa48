namespace Weight.Control.WinForm
{
    partial class ThisIsYourLicensePlate
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.btApproval = new System.Windows.Forms.Button();
            this.btNo = new System.Windows.Forms.Button();
            this.tbLicencePlate = new System.Windows.Forms.TextBox();
            this.lbRecogniseIsActive = new System.Windows.Forms.Label();
            this.lbWarningMessage = new System.Windows.Forms.Label();
            this.tbLicencePlateRear = new System.Windows.Forms.TextBox();
            this.btNoRear = new System.Windows.Forms.Button();
            this.lbWeight2Value = new System.Windows.Forms.Label();
            this.lbWeight1Value = new System.Windows.Forms.Label();
            this.lbSumValue = new System.Windows.Forms.Label();
            this.lbWeight2 = new System.Windows.Forms.Label();
            this.lbWeight1 = new System.Windows.Forms.Label();
            this.lbSum = new System.Windows.Forms.Label();
            this.lbWeight3Value = new System.Windows.Forms.Label();
            this.lbWeight3 = new System.Windows.Forms.Label();
            this.lbWeight4 = new System.Windows.Forms.Label();
            this.lbWeight4Value = new System.Windows.Forms.Label();
            this.lbWeight5 = new System.Windows.Forms.Label();
            this.lbWeight5Value = new System.Windows.Forms.Label();
            this.lbWeight6 = new System.Windows.Forms.Label();
            this.lbWeight6Value = new System.Windows.Forms.Label();
            this.lbWeight7 = new System.Windows.Forms.Label();
            this.lbWeight7Value = new System.Windows.Forms.Label();
            this.lbWeight8 = new System.Windows.Forms.Label();
            this.lbWeight8Value = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(517, 222);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(382, 45);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ezek az ön rendszámai:";
            // 
            // btApproval
            // 
            this.btApproval.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btApproval.Location = new System.Drawing.Point(1185, 31);
            this.btApproval.Name = "btApproval";
            this.btApproval.Size = new System.Drawing.Size(252, 65);
            this.btApproval.TabIndex = 2;
            this.btApproval.Text = "Igen, tovább";
            this.btApproval.UseVisualStyleBackColor = true;
            this.btApproval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ThisIsYourLicensePlate_KeyUp);
            // 
            // btNo
            // 
            this.btNo.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btNo.Location = new System.Drawing.Point(1185, 316);
            this.btNo.Name = "btNo";
            this.btNo.Size = new System.Drawing.Size(252, 65);
            this.btNo.TabIndex = 3;
            this.btNo.Text = "Nem, javítom";
            this.btNo.UseVisualStyleBackColor = true;
            this.btNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ThisIsYourLicensePlate_KeyUp);
            // 
            // tbLicencePlate
            // 
            this.tbLicencePlate.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbLicencePlate.Location = new System.Drawing.Point(925, 327);
            this.tbLicencePlate.Name = "tbLicencePlate";
            this.tbLicencePlate.Size = new System.Drawing.Size(235, 44);
            this.tbLicencePlate.TabIndex = 4;
            this.tbLicencePlate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbLicencePlate_KeyUp);
            // 
            // lbRecogniseIsActive
            // 
            this.lbRecogniseIsActive.AutoSize = true;
            this.lbRecogniseIsActive.BackColor = System.Drawing.Color.LimeGreen;
            this.lbRecogniseIsActive.Font = new System.Drawing.Font("Segoe UI Black", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRecogniseIsActive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbRecogniseIsActive.Location = new System.Drawing.Point(518, 133);
            this.lbRecogniseIsActive.Name = "lbRecogniseIsActive";
            this.lbRecogniseIsActive.Size = new System.Drawing.Size(572, 41);
            this.lbRecogniseIsActive.TabIndex = 5;
            this.lbRecogniseIsActive.Text = "Rendszám felimserése folyamatban...";
            this.lbRecogniseIsActive.Visible = false;
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.AutoSize = true;
            this.lbWarningMessage.Font = new System.Drawing.Font("Segoe UI Black", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWarningMessage.ForeColor = System.Drawing.Color.Red;
            this.lbWarningMessage.Location = new System.Drawing.Point(504, 33);
            this.lbWarningMessage.Name = "lbWarningMessage";
            this.lbWarningMessage.Size = new System.Drawing.Size(675, 59);
            this.lbWarningMessage.TabIndex = 6;
            this.lbWarningMessage.Text = "Rendszám megadása kötelező!";
            this.lbWarningMessage.Visible = false;
            // 
            // tbLicencePlateRear
            // 
            this.tbLicencePlateRear.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbLicencePlateRear.Location = new System.Drawing.Point(925, 607);
            this.tbLicencePlateRear.Name = "tbLicencePlateRear";
            this.tbLicencePlateRear.Size = new System.Drawing.Size(235, 44);
            this.tbLicencePlateRear.TabIndex = 8;
            this.tbLicencePlateRear.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbLicencePlate_KeyUp);
            // 
            // btNoRear
            // 
            this.btNoRear.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btNoRear.Location = new System.Drawing.Point(1185, 596);
            this.btNoRear.Name = "btNoRear";
            this.btNoRear.Size = new System.Drawing.Size(252, 65);
            this.btNoRear.TabIndex = 7;
            this.btNoRear.Text = "Nem, javítom";
            this.btNoRear.UseVisualStyleBackColor = true;
            this.btNoRear.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ThisIsYourLicensePlate_KeyUp);
            // 
            // lbWeight2Value
            // 
            this.lbWeight2Value.AutoSize = true;
            this.lbWeight2Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight2Value.Location = new System.Drawing.Point(229, 133);
            this.lbWeight2Value.Name = "lbWeight2Value";
            this.lbWeight2Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight2Value.TabIndex = 33;
            // 
            // lbWeight1Value
            // 
            this.lbWeight1Value.AutoSize = true;
            this.lbWeight1Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight1Value.Location = new System.Drawing.Point(229, 83);
            this.lbWeight1Value.Name = "lbWeight1Value";
            this.lbWeight1Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight1Value.TabIndex = 32;
            // 
            // lbSumValue
            // 
            this.lbSumValue.AutoSize = true;
            this.lbSumValue.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSumValue.Location = new System.Drawing.Point(229, 33);
            this.lbSumValue.Name = "lbSumValue";
            this.lbSumValue.Size = new System.Drawing.Size(0, 45);
            this.lbSumValue.TabIndex = 31;
            // 
            // lbWeight2
            // 
            this.lbWeight2.AutoSize = true;
            this.lbWeight2.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight2.Location = new System.Drawing.Point(51, 133);
            this.lbWeight2.Name = "lbWeight2";
            this.lbWeight2.Size = new System.Drawing.Size(174, 45);
            this.lbWeight2.TabIndex = 30;
            this.lbWeight2.Text = "Tengely2:";
            this.lbWeight2.Visible = false;
            // 
            // lbWeight1
            // 
            this.lbWeight1.AutoSize = true;
            this.lbWeight1.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight1.Location = new System.Drawing.Point(51, 83);
            this.lbWeight1.Name = "lbWeight1";
            this.lbWeight1.Size = new System.Drawing.Size(170, 45);
            this.lbWeight1.TabIndex = 29;
            this.lbWeight1.Text = "Tengely1:";
            this.lbWeight1.Visible = false;
            // 
            // lbSum
            // 
            this.lbSum.AutoSize = true;
            this.lbSum.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSum.Location = new System.Drawing.Point(51, 33);
            this.lbSum.Name = "lbSum";
            this.lbSum.Size = new System.Drawing.Size(163, 45);
            this.lbSum.TabIndex = 28;
            this.lbSum.Text = "Összsúly:";
            // 
            // lbWeight3Value
            // 
            this.lbWeight3Value.AutoSize = true;
            this.lbWeight3Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight3Value.Location = new System.Drawing.Point(229, 183);
            this.lbWeight3Value.Name = "lbWeight3Value";
            this.lbWeight3Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight3Value.TabIndex = 34;
            // 
            // lbWeight3
            // 
            this.lbWeight3.AutoSize = true;
            this.lbWeight3.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight3.Location = new System.Drawing.Point(51, 183);
            this.lbWeight3.Name = "lbWeight3";
            this.lbWeight3.Size = new System.Drawing.Size(174, 45);
            this.lbWeight3.TabIndex = 35;
            this.lbWeight3.Text = "Tengely3:";
            this.lbWeight3.Visible = false;
            // 
            // lbWeight4
            // 
            this.lbWeight4.AutoSize = true;
            this.lbWeight4.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight4.Location = new System.Drawing.Point(51, 233);
            this.lbWeight4.Name = "lbWeight4";
            this.lbWeight4.Size = new System.Drawing.Size(175, 45);
            this.lbWeight4.TabIndex = 37;
            this.lbWeight4.Text = "Tengely4:";
            this.lbWeight4.Visible = false;
            // 
            // lbWeight4Value
            // 
            this.lbWeight4Value.AutoSize = true;
            this.lbWeight4Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight4Value.Location = new System.Drawing.Point(229, 233);
            this.lbWeight4Value.Name = "lbWeight4Value";
            this.lbWeight4Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight4Value.TabIndex = 36;
            // 
            // lbWeight5
            // 
            this.lbWeight5.AutoSize = true;
            this.lbWeight5.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight5.Location = new System.Drawing.Point(51, 283);
            this.lbWeight5.Name = "lbWeight5";
            this.lbWeight5.Size = new System.Drawing.Size(174, 45);
            this.lbWeight5.TabIndex = 39;
            this.lbWeight5.Text = "Tengely5:";
            this.lbWeight5.Visible = false;
            // 
            // lbWeight5Value
            // 
            this.lbWeight5Value.AutoSize = true;
            this.lbWeight5Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight5Value.Location = new System.Drawing.Point(229, 283);
            this.lbWeight5Value.Name = "lbWeight5Value";
            this.lbWeight5Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight5Value.TabIndex = 38;
            // 
            // lbWeight6
            // 
            this.lbWeight6.AutoSize = true;
            this.lbWeight6.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight6.Location = new System.Drawing.Point(51, 333);
            this.lbWeight6.Name = "lbWeight6";
            this.lbWeight6.Size = new System.Drawing.Size(174, 45);
            this.lbWeight6.TabIndex = 41;
            this.lbWeight6.Text = "Tengely6:";
            this.lbWeight6.Visible = false;
            // 
            // lbWeight6Value
            // 
            this.lbWeight6Value.AutoSize = true;
            this.lbWeight6Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight6Value.Location = new System.Drawing.Point(229, 333);
            this.lbWeight6Value.Name = "lbWeight6Value";
            this.lbWeight6Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight6Value.TabIndex = 40;
            // 
            // lbWeight7
            // 
            this.lbWeight7.AutoSize = true;
            this.lbWeight7.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight7.Location = new System.Drawing.Point(51, 383);
            this.lbWeight7.Name = "lbWeight7";
            this.lbWeight7.Size = new System.Drawing.Size(174, 45);
            this.lbWeight7.TabIndex = 43;
            this.lbWeight7.Text = "Tengely7:";
            this.lbWeight7.Visible = false;
            // 
            // lbWeight7Value
            // 
            this.lbWeight7Value.AutoSize = true;
            this.lbWeight7Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight7Value.Location = new System.Drawing.Point(229, 383);
            this.lbWeight7Value.Name = "lbWeight7Value";
            this.lbWeight7Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight7Value.TabIndex = 42;
            // 
            // lbWeight8
            // 
            this.lbWeight8.AutoSize = true;
            this.lbWeight8.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight8.Location = new System.Drawing.Point(51, 433);
            this.lbWeight8.Name = "lbWeight8";
            this.lbWeight8.Size = new System.Drawing.Size(174, 45);
            this.lbWeight8.TabIndex = 45;
            this.lbWeight8.Text = "Tengely8:";
            this.lbWeight8.Visible = false;
            // 
            // lbWeight8Value
            // 
            this.lbWeight8Value.AutoSize = true;
            this.lbWeight8Value.Font = new System.Drawing.Font("Segoe UI Black", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWeight8Value.Location = new System.Drawing.Point(229, 433);
            this.lbWeight8Value.Name = "lbWeight8Value";
            this.lbWeight8Value.Size = new System.Drawing.Size(0, 45);
            this.lbWeight8Value.TabIndex = 44;
            // 
            // ThisIsYourLicensePlate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbWeight8);
            this.Controls.Add(this.lbWeight8Value);
            this.Controls.Add(this.lbWeight7);
            this.Controls.Add(this.lbWeight7Value);
            this.Controls.Add(this.lbWeight6);
            this.Controls.Add(this.lbWeight6Value);
            this.Controls.Add(this.lbWeight5);
            this.Controls.Add(this.lbWeight5Value);
            this.Controls.Add(this.lbWeight4);
            this.Controls.Add(this.lbWeight4Value);
            this.Controls.Add(this.lbWeight3);
            this.Controls.Add(this.lbWeight3Value);
            this.Controls.Add(this.lbWeight2Value);
            this.Controls.Add(this.lbWeight1Value);
            this.Controls.Add(this.lbSumValue);
            this.Controls.Add(this.lbWeight2);
            this.Controls.Add(this.lbWeight1);
            this.Controls.Add(this.lbSum);
            this.Controls.Add(this.tbLicencePlateRear);
            this.Controls.Add(this.btNoRear);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.lbRecogniseIsActive);
            this.Controls.Add(this.tbLicencePlate);
            this.Controls.Add(this.btNo);
            this.Controls.Add(this.btApproval);
            this.Controls.Add(this.label1);
            this.Name = "ThisIsYourLicensePlate";
            this.Load += new System.EventHandler(this.ThisIsYourLicensePlate_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ThisIsYourLicensePlate_KeyUp);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.btApproval, 0);
            this.Controls.SetChildIndex(this.btNo, 0);
            this.Controls.SetChildIndex(this.tbLicencePlate, 0);
            this.Controls.SetChildIndex(this.lbRecogniseIsActive, 0);
            this.Controls.SetChildIndex(this.lbWarningMessage, 0);
            this.Controls.SetChildIndex(this.btNoRear, 0);
            this.Controls.SetChildIndex(this.tbLicencePlateRear, 0);
            this.Controls.SetChildIndex(this.lbSum, 0);
            this.Controls.SetChildIndex(this.lbWeight1, 0);
            this.Controls.SetChildIndex(this.lbWeight2, 0);
            this.Controls.SetChildIndex(this.lbSumValue, 0);
            this.Controls.SetChildIndex(this.lbWeight1Value, 0);
            this.Controls.SetChildIndex(this.lbWeight2Value, 0);
            this.Controls.SetChildIndex(this.lbWeight3Value, 0);
            this.Controls.SetChildIndex(this.lbWeight3, 0);
            this.Controls.SetChildIndex(this.lbWeight4Value, 0);
            this.Controls.SetChildIndex(this.lbWeight4, 0);
            this.Controls.SetChildIndex(this.lbWeight5Value, 0);
            this.Controls.SetChildIndex(this.lbWeight5, 0);
            this.Controls.SetChildIndex(this.lbWeight6Value, 0);
            this.Controls.SetChildIndex(this.lbWeight6, 0);
            this.Controls.SetChildIndex(this.lbWeight7Value, 0);
            this.Controls.SetChildIndex(this.lbWeight7, 0);
            this.Controls.SetChildIndex(this.lbWeight8Value, 0);
            this.Controls.SetChildIndex(this.lbWeight8, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btApproval;
        private System.Windows.Forms.Button btNo;
        private System.Windows.Forms.TextBox tbLicencePlate;
        private System.Windows.Forms.Label lbRecogniseIsActive;
        private System.Windows.Forms.Label lbWarningMessage;
        private System.Windows.Forms.TextBox tbLicencePlateRear;
        private System.Windows.Forms.Button btNoRear;
        private System.Windows.Forms.Label lbWeight2Value;
        private System.Windows.Forms.Label lbWeight1Value;
        private System.Windows.Forms.Label lbSumValue;
        private System.Windows.Forms.Label lbWeight2;
        private System.Windows.Forms.Label lbWeight1;
        private System.Windows.Forms.Label lbSum;
        private System.Windows.Forms.Label lbWeight3Value;
        private System.Windows.Forms.Label lbWeight3;
        private System.Windows.Forms.Label lbWeight4;
        private System.Windows.Forms.Label lbWeight4Value;
        private System.Windows.Forms.Label lbWeight5;
        private System.Windows.Forms.Label lbWeight5Value;
        private System.Windows.Forms.Label lbWeight6;
        private System.Windows.Forms.Label lbWeight6Value;
        private System.Windows.Forms.Label lbWeight7;
        private System.Windows.Forms.Label lbWeight7Value;
        private System.Windows.Forms.Label lbWeight8;
        private System.Windows.Forms.Label lbWeight8Value;
    }
}
