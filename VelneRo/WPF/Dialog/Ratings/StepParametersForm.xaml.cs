/*
 * Lets the user edit the parameter list of one step by adding parameters from a list of all
 * available ones, removing them and reordering them. Every edit touches two lists: the entity's
 * StepEntity.Parameters and the view model's StepParameters collection shown in the grid. Add and
 * remove change the entity list and then call DatatoControl. Up and down move the grid item and
 * swap the entity entries at the same two indices, so both lists must keep the same order.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.Ratings;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Dialog.Ratings
{
	/// <summary>
	/// StepParametersForm.xaml 的交互逻辑
	/// </summary>
	public partial class StepParametersForm : FixedWindow
	{
		/// <summary>
		/// Built in the constructor from the step being edited and set as the DataContext. Each
		/// handler reaches both the entity and the grid collection through it.
		/// </summary>
		private StepParametersViewModel ViewModel;

		public StepParametersForm(StepEntity stepEntity)
		{
			this.InitializeComponent();
			this.ViewModel = new StepParametersViewModel(stepEntity);
			this.DataContext = this.ViewModel;
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void btnAdd_Click(object sender, RoutedEventArgs e)
		{
			if (this.ViewModel != null && this.ViewModel.StepEntity != null && this.dlcAllParameters.SelectedItem != null)
			{
				StepParameterEntity stepParameterEntity = new StepParameterEntity();
				// The reference is the selected item's text with an '@' in front, so selecting Foo
				// stores "@Foo". Every parameter added here starts as an input.
				stepParameterEntity.Reference = string.Format("@{0}", this.dlcAllParameters.SelectedItem.ToString());
				stepParameterEntity.DirectionType = ParaDirectionType.Input;
                this.ViewModel.StepEntity.Parameters.Add(stepParameterEntity);
				this.ViewModel.DatatoControl();
			}
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			if (this.ViewModel != null && this.ViewModel.StepEntity != null)
			{
				// This is "" when no grid row is selected or the selected row has no reference.
				string targetReference = this.GetSelectedParameterReference();
				foreach (StepParameterEntity stepParameter in this.ViewModel.StepEntity.Parameters)
				{
					// Both sides are compared with all leading '@' characters stripped, so "@Foo",
					// "@@Foo" and "Foo" all match each other.
					if (stepParameter.Reference.TrimStart(new char[]
					{
						'@'
					}) == targetReference.TrimStart(new char[]
					{
						'@'
					}))
					{
						this.ViewModel.StepEntity.Parameters.Remove(stepParameter);
						// Only the first match is removed. Leaving the loop at once stops the
						// foreach from going on over a collection that has just changed.
						break;
					}
				}
				this.ViewModel.DatatoControl();
			}
		}

		public string GetSelectedParameterReference()
		{
			string result = "";
			Parameter parameter = (Parameter)dgcStepParameters.SelectedItem;
			if (parameter != null)
			{
				result = string.IsNullOrEmpty(parameter.Reference) ? "" : parameter.Reference;
			}
			return result;
		}

		public string GetSelectedParameterDirectionType()
		{
			string result = "";
			Parameter parameter = (Parameter)dgcStepParameters.SelectedItem;
			if (parameter != null)
			{
				result = string.IsNullOrEmpty(parameter.DirectionType) ? "" : parameter.DirectionType;
			}
			return result;
		}

		private void btnUp_Click(object sender, RoutedEventArgs e)
		{
			var original = this.ViewModel?.StepParameters;
            var selected = (Parameter)dgcStepParameters.SelectedItem;

            if (original == null || selected == null)
            {
                return;
            }

            // IndexOf gives -1 when the row is not in the collection, and the check below rejects
            // that too. For example, idx 2 moves the row to 1 and swaps entity entries 2 and 1.
            var idx = original.IndexOf(selected);
            if (idx > 0)
            {
                original.Move(idx, idx - 1);
                this.SwapRow(idx, idx - 1);
			}
		}

		private void btnDown_Click(object sender, RoutedEventArgs e)
		{
			var original = this.ViewModel?.StepParameters;
            var selected = (Parameter)dgcStepParameters.SelectedItem;

            if (original == null || selected == null)
            {
                return;
            }

            var idx = original.IndexOf(selected);
            // The upper bound keeps the last row in place: with 4 rows, idx 3 fails 3 < 3. The
            // lower bound rejects -1, the value for a row that was not found.
            if (idx < original.Count - 1 && idx >= 0)
            {
                original.Move(idx, idx + 1);
                this.SwapRow(idx, idx + 1);
			}
		}

		/// <summary>
		/// Swaps the Reference and DirectionType values of two entity parameters, not the parameter
		/// objects themselves. Indices outside the list are ignored.
		/// </summary>
		private void SwapRow(int i, int j)
		{
			if (this.ViewModel != null && this.ViewModel.StepEntity != null && this.ViewModel.StepEntity.Parameters != null)
			{
				int count = this.ViewModel.StepEntity.Parameters.Count;
				if (i >= 0 && j >= 0 && i < count && j < count)
				{
					string tmpReference = this.ViewModel.StepEntity.Parameters[i].Reference;
					ParaDirectionType tmpDirection = this.ViewModel.StepEntity.Parameters[i].DirectionType;
					this.ViewModel.StepEntity.Parameters[i].Reference = this.ViewModel.StepEntity.Parameters[j].Reference;
					this.ViewModel.StepEntity.Parameters[i].DirectionType = this.ViewModel.StepEntity.Parameters[j].DirectionType;
					this.ViewModel.StepEntity.Parameters[j].Reference = tmpReference;
					this.ViewModel.StepEntity.Parameters[j].DirectionType = tmpDirection;
				}
			}
		}

		private void AllParameterList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and it is passed on unchanged.
			this.ViewModel.SelectedParameterIndex = this.dlcAllParameters.SelectedIndex;
		}

		private void ParamDatagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			this.ViewModel.SelectedStepParameterIndex = this.dgcStepParameters.SelectedIndex;
		}
	}
}
