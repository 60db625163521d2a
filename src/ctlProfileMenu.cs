/*
 * Lists the current drill hole's profiles and lets the user open, rename or delete one, or go back
 * to the drill hole menu. InitControl loads the names into profileNames and into the list box in
 * the same order, so the selected index of the list box is used directly as an index into
 * profileNames. Each action finds its profile by exact name in Globals.DrillHole.Profiles. Changes
 * are saved with clsJob.WriteJob, and InitControl then rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FaceProfiler
{
	public partial class ctlProfileMenu : ctlBaseControl
	{
		// List of all profile names for this drill hole
		List<String> profileNames;

		public ctlProfileMenu()
		{
			InitializeComponent();

			btnClose.Text = Strings.BTN_CLOSE;
			btnOpenProfile.Text = Strings.BTN_OPEN;
		}

		public override void InitControl()
		{
			// Get list of profile names for this drill hole

			profileNames = Globals.DrillHole.ProfileNames();

			LB.Items.Clear();
			foreach (String name in profileNames)
			{
				// Only the displayed text gets the prefix; profileNames keeps the raw name that
				// the lookups compare against.
				if (name.StartsWith(Strings.TXT_PROFILE))
					LB.Items.Add(name);
				else
					LB.Items.Add(Strings.TXT_PROFILE + " " + name);
			}

			if (LB.Items.Count > 0)
				LB.SelectedIndex = 0;

			lblControlCaption.Text = Globals.DrillHole.DrillHoleCaption + " " + Strings.TXT_PROFILES;

			// Clears the current profile and both reshoot flags, so no profile stays selected
			// while this menu is shown.
			Globals.Profile = null;
			Globals.bReshootProfile = false;
			Globals.bReshootFace = false;

			// Disable unneeded menu items.
			Globals.frmMain.DisableMenus();
			// All menus are disabled first, then only the drill hole menu is enabled again.
			Globals.frmMain.mnuMenuDrillHoles.Enabled = true;
		}

		private void btnOpenProfile_Click(object sender, EventArgs e)
		{
			if (LB.Items.Count == 0) return;
			if (LB.SelectedIndex == -1) return;

			String profile_name = profileNames[LB.SelectedIndex];

			foreach (clsProfile profile in Globals.DrillHole.Profiles)
			{
				if (profile.Name.Equals(profile_name))
				{
					// The profile is stored in Globals.Profile before the view switch. The method
					// then returns, so the failure message below appears only when no name
					// matched.
					Globals.Profile = profile;
					Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
					return;
				}
			}

			Confirm("Couldn't open profile");
		}

		private void btnRenameProfile_Click(object sender, EventArgs e)
		{
			clsProfile profile = null;
			// Find profile 
			if (LB.Items.Count == 0) return;
			if (LB.SelectedIndex == -1) return;

			String profile_name = profileNames[LB.SelectedIndex];
			foreach (clsProfile p in Globals.DrillHole.Profiles)
			{
				if (p.Name.Equals(profile_name))
					{
						profile = p; break;
					}
			}
			if (profile == null) return;
		
			// Empty input after trimming cancels the rename with no change.
			String newName = FPInputBox(Strings.CAP_PROFILENAME, profile.Name, fcVTextBox.Vtype.Name).Trim();
			if (String.IsNullOrEmpty(newName))
				return;

			// make sure that the name is unique

			bool isUnique = true;

			// Every profile is checked, including the one being renamed, so entering its current
			// name is reported as a duplicate. The comparison is exact and case-sensitive.
			foreach (clsProfile p in Globals.DrillHole.Profiles)
			{
				if (p.Name.Equals(newName))
				{
					isUnique = false;
					break;
				}
			}

			if (!isUnique) 
			{ 
				Confirm(Strings.ERR_DUPLICATENAME);
				return;
			}

			profile.Name = newName;
			// Runs after Name is set, so DrillHoleProfileCaption is called with the new name
			// already in place.
			profile.ParentDrillHoleProfileName = profile.DrillHoleProfileCaption();
			profile.DateModified = Utilities.DateString;

			// Update drill hole date stamps
			Globals.DrillHole.DateModified = Utilities.DateString;

			// Write to job file
			clsJob.WriteJob();

			// Rebuilds the list so it shows the new name, and the selection goes back to the first
			// item.
			this.InitControl();
		}

		private void btnDeleteProfile_Click(object sender, EventArgs e)
		{

			String dhName;
			try
			{
				if (LB.Items.Count == 0) return;

				dhName = profileNames[LB.SelectedIndex];

				if (Confirm(Strings.QRY_DELETEPROFILE + " " + dhName + "?") == false) return;

				// Delete from collection
				int idx;
				// Profiles is walked from 1 to Count, treating it as 1-based; only the first
				// profile with this name is removed.
				for (idx = 1; idx <= Globals.DrillHole.Profiles.Count; idx++)
				{
					if (Globals.DrillHole.Profiles[idx].Name == dhName)
					{
						Globals.DrillHole.Profiles.Remove(idx);
						break;
					}
				}

				// reset bindings

				if (Globals.DrillHole.ProfileIdx.ToString() == dhName)
					Globals.DrillHole.ProfileIdx--;

				// Write to job file
				clsJob.WriteJob();

				// Redraw page
				InitControl();
			}
			catch (Exception ex)
			{
				// Any failure, including one in WriteJob, is shown to the user in a message box
				// instead of being thrown.
				MessageBox.Show("DeleteProfile:\n" + ex.Message,Strings.APP_TITLE);
			}

		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Hides this control before switching to the drill hole menu.
			this.Visible = false;
			Globals.frmMain.ActivateControl(Globals.frmMain.DrillHoleMenu);
		}
	}
}
