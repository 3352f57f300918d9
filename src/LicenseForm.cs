/*
 * Shows a fixed-size license dialog with two read-only rich text boxes inside a scrolling panel.
 * The constructor flag decides which text is visible, and the OK button closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	public class LicenseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonOk;
		private System.Windows.Forms.RichTextBox textBoxLicenseReg;
		private System.Windows.Forms.RichTextBox textBoxLicenseUnreg;
		private System.Windows.Forms.Panel panelLicense;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When registered is true, the full license text is shown; when false, the shorter
		/// shareware terms are shown. The other text box is hidden.
		/// </summary>
		public LicenseForm(bool registered)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Lets Enter trigger HandleOk. This matters because ControlBox is off, so the title
			// bar has no close button.
			AcceptButton = ButtonOk;

			if (registered)
			{
				textBoxLicenseUnreg.Hide();
				textBoxLicenseReg.Show();
			}
			else
			{
				textBoxLicenseReg.Hide();
				textBoxLicenseUnreg.Show();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonOk = new System.Windows.Forms.Button();
			this.textBoxLicenseReg = new System.Windows.Forms.RichTextBox();
			this.textBoxLicenseUnreg = new System.Windows.Forms.RichTextBox();
			this.panelLicense = new System.Windows.Forms.Panel();
			this.panelLicense.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOk
			// 
			this.ButtonOk.Location = new System.Drawing.Point(16, 344);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.TabIndex = 0;
			this.ButtonOk.Text = "OK";
			this.ButtonOk.Click += new System.EventHandler(this.HandleOk);
			// 
			// textBoxLicenseReg
			// 
			this.textBoxLicenseReg.AutoSize = true;
			this.textBoxLicenseReg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxLicenseReg.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.textBoxLicenseReg.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.textBoxLicenseReg.Name = "textBoxLicenseReg";
			this.textBoxLicenseReg.ReadOnly = true;
			this.textBoxLicenseReg.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
			this.textBoxLicenseReg.Size = new System.Drawing.Size(440, 1200);
			this.textBoxLicenseReg.TabIndex = 1;
			this.textBoxLicenseReg.Text = @"This is a legal agreement between you (either an individual 
or an entity) and Gartenor Technologies. By opening the 
sealed software packages (if appropriate) and/or by using 
the SOFTWARE, you agree to be bound by the terms of this 
Agreement. If you do not agree to the terms of this 
Agreement, promptly return the disk package and accompanying 
items for a full refund.

SOFTWARE LICENSE

1.    GRANT OF LICENSE. This License Agreement (License) 
permits you to use a single copy, or multiples copies if you 
are the only user of the software product identified above, 
which may include user documentation provided in on-line or 
electronic form (SOFTWARE). The SOFTWARE is licensed as a 
single product, to an individual user, or group of users for 
Multiple User Licenses and Site Licenses. This Agreement 
requires that each user of the SOFTWARE be Licensed, either 
individually, or as part of a group. A Multi-User License 
provides for a specified number of users to use this 
SOFTWARE at any time. This does not provide for concurrent 
user Licensing unless specifically agreed upon and ordered 
as such at an additional cost above the normal licensing 
fee. Each user of this SOFTWARE must be covered either 
individually, or as part of a group Multi-User License. The 
SOFTWARE is in use on a computer when it is loaded into the 
temporary memory (i.e. RAM) or installed into the permanent 
memory (e.g. hard disk) of that computer. This software may 
be installed on a network provided that appropriate 
restrictions are in place limiting the use to registered 
users only.

2.    COPYRIGHT. All physical copies of the software are the 
property of the registered user(s) but use of the software 
is restricted according to the terms as specified above 
(GRANT OF LICENSE). The SOFTWARE is protected by Australian 
and United States Of America copyright laws and 
international treaty provisions. All Intellectual Property 
Rights (IPR) remain the property of Gartenor Technologies. 
You may not copy the printed materials accompanying the 
SOFTWARE (if any), nor print copies of any user 
documentation provided in on-line or electronic form unless 
for the specific use of a legally registered user as 
specified above (GRANT OF LICENSE). You must not 
redistribute the registration codes provided, either on 
paper, electronically, or any other form.

3.    OTHER RESTRICTIONS. The registration notification 
provided, showing your authorization code and this License 
is your proof of license to exercise the rights granted 
herein and must be retained by you. You may not rent or 
lease the SOFTWARE, but you may transfer your rights under 
this License on a permanent basis, provided you transfer 
this License, the SOFTWARE and all accompanying printed 
materials, retain no copies, and the recipient agrees to the 
terms of this License. You may not reverse engineer, 
decompile, or disassemble the SOFTWARE, except to the extent 
the foregoing restriction is expressly prohibited by 
applicable law.

LIMITED WARRANTY

THE PROGRAM IS PROVIDED ""AS IS"" WITHOUT WARRANTY OF ANY 
KIND, EITHER EXPRESS OR IMPLIED, INCLUDING, BUT NOT LIMITED 
TO WARRANTIES OF MERCHANTABILITY OR FITNESS FOR A PARTICULAR 
PURPOSE. IN NO EVENT WILL THE AUTHOR or AUTHORS BE LIABLE TO 
YOU FOR ANY DAMAGES, INCLUDING INCIDENTAL OR CONSEQUENTIAL 
DAMAGES, ARISING OUT OF THE USE OF THE PROGRAM, EVEN IF 
ADVISED OF THE POSSIBILITY OF SUCH DAMAGES. YOU ACKNOWLEDGE 
THAT YOU HAVE READ THIS LICENSE, UNDERSTAND IT AND AGREE TO 
BE BOUND BY ITS TERMS AS THE COMPLETE AND EXCLUSIVE 
STATEMENT OF THE AGREEMENT BETWEEN US, SUPERSEDING ANY 
PROPOSAL OR PRIOR AGREEMENT, ORAL OR WRITTEN, AND ANY OTHER 
COMMUNICATIONS BETWEEN US RELATING TO THE SUBJECT MATTER OF 
THIS LICENSE.

NO LIABILITY FOR CONSEQUENTIAL DAMAGES. To the maximum 
extent permitted by applicable law, in no event shall 
Gartenor Technologies be liable for any damages whatsoever 
(including, without limitation, damages for loss of 
business profits, business interruption, loss of business 
information, or other pecuniary loss) arising out of the 
use or inability touse the SOFTWARE, even if Gartenor 
Technologies has been advised of the possibility of such 
damages.";
			// 
			// textBoxLicenseUnreg
			// 
			this.textBoxLicenseUnreg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxLicenseUnreg.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.textBoxLicenseUnreg.Name = "textBoxLicenseUnreg";
			this.textBoxLicenseUnreg.ReadOnly = true;
			this.textBoxLicenseUnreg.Size = new System.Drawing.Size(440, 608);
			this.textBoxLicenseUnreg.TabIndex = 2;
			this.textBoxLicenseUnreg.Text = @"LIMITED WARRANTY

THE PROGRAM IS PROVIDED ""AS IS"" WITHOUT WARRANTY OF ANY 
KIND, EITHER EXPRESS OR IMPLIED, INCLUDING, BUT NOT LIMITED 
TO WARRANTIES OF MERCHANTABILITY OR FITNESS FOR A PARTICULAR 
PURPOSE. IN NO EVENT WILL THE AUTHOR or AUTHORS BE LIABLE TO 
YOU FOR ANY DAMAGES, INCLUDING INCIDENTAL OR CONSEQUENTIAL 
DAMAGES, ARISING OUT OF THE USE OF THE PROGRAM, EVEN IF 
ADVISED OF THE POSSIBILITY OF SUCH DAMAGES. YOU ACKNOWLEDGE 
THAT YOU HAVE READ THIS LICENSE, UNDERSTAND IT AND AGREE TO 
BE BOUND BY ITS TERMS AS THE COMPLETE AND EXCLUSIVE 
STATEMENT OF THE AGREEMENT BETWEEN US, SUPERSEDING ANY 
PROPOSAL OR PRIOR AGREEMENT, ORAL OR WRITTEN, AND ANY OTHER 
COMMUNICATIONS BETWEEN US RELATING TO THE SUBJECT MATTER OF 
THIS LICENSE.

SlideStudio is a shareware program and is provided at no 
charge to the user for evaluation. The purpose of shareware 
software is to provide personal computer users with quality 
software on a ""try before you buy"" basis, however payment is 
still required for continued use of the product.

If you find this program useful and continue to use it after 
the trial period, you must make a registration payment (see 
the registration instructions for details). This 
registration fee will license one user to use one copy of 
SlideStudio on any one computer at any one time. All users 
will receive a copy of the latest release when they 
register, or it will be made available for downloading.

All users must register and pay for their copies within 30 
days of first use or their license is withdrawn. Site 
License and multiple user license arrangements may be made 
by contacting Gartenor Technologies.

Anyone distributing this product for any kind of 
remuneration must first contact Gartenor Technologies for 
authorization.

You may distribute this software to friends and colleagues 
but you must include all files in the original distribution. 
Please encourage them to register their copy if they find 
that they make use of it.";
			// 
			// panelLicense
			// 
			this.panelLicense.AutoScroll = true;
			this.panelLicense.BackColor = System.Drawing.SystemColors.Window;
			this.panelLicense.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelLicense.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.textBoxLicenseUnreg,
																						this.textBoxLicenseReg});
			this.panelLicense.Location = new System.Drawing.Point(16, 8);
			this.panelLicense.Name = "panelLicense";
			this.panelLicense.Size = new System.Drawing.Size(464, 320);
			this.panelLicense.TabIndex = 3;
			// 
			// LicenseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(498, 375);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.panelLicense,
																		   this.ButtonOk});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LicenseForm";
			this.Text = "License";
			this.panelLicense.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to ButtonOk.Click in InitializeComponent.
		/// </summary>
		private void HandleOk(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
