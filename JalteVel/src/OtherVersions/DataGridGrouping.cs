/*
 * A DataGrid that groups its ListCollectionView by up to two property names, FirstLevel and
 * SecondLevel, and styles the group containers from a theme dictionary in its own assembly.
 * Changing either level or the ItemsSource reruns OnApplyTemplate, which rebuilds the group
 * descriptions and group styles. Each left mouse press walks the visual tree to collect tagged
 * group toggle buttons and expanders. First-level toggles act as a single selection that is stored
 * in SelectedGroupItem and reported through the SelectionGroupChanged routed event, while
 * selecting a row unchecks them. Two routed commands serve group header buttons, and star columns
 * are turned into pixel widths on each render.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalteVel
{
	public class DataGridGrouping : DataGrid
	{
		/// <summary>
		/// Pack URIs of the status icons that CanExecuteShowIconCommand puts into a header button's
		/// image.
		/// </summary>
		public const string Offline = "/JalteVel;component/Resources/icons/gray.png";
		public const string Online = "/JalteVel;component/Resources/icons/green.png";
		/// <summary>
		/// Both level properties share the PropertyChanged callback, which regroups immediately
		/// when either changes.
		/// </summary>
		public static readonly DependencyProperty FirstLevelProperty = DependencyProperty.Register("FirstLevel", typeof(string), typeof(DataGridGrouping), new PropertyMetadata(PropertyChanged));
		public static readonly DependencyProperty SecondLevelProperty = DependencyProperty.Register("SecondLevel", typeof(string), typeof(DataGridGrouping), new PropertyMetadata(PropertyChanged));
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(DataGridGrouping), new PropertyMetadata(null));
		public static readonly DependencyProperty GroupIconProperty = DependencyProperty.Register("GroupIcon", typeof(GroupIcon), typeof(DataGridGrouping), new PropertyMetadata(GroupIcon.None));
		public static readonly DependencyProperty IsDefaultHeaderProperty = DependencyProperty.Register("IsDefaultHeader", typeof(bool), typeof(DataGridGrouping), new PropertyMetadata(true));
		public static readonly DependencyProperty HeaderButtonVisibilityProperty = DependencyProperty.Register("HeaderButtonVisibility", typeof(Visibility), typeof(DataGridGrouping), new PropertyMetadata(Visibility.Collapsed));
		public static readonly RoutedEvent SelectionGroupChangedEvent = EventManager.RegisterRoutedEvent("SelectionGroupChanged", RoutingStrategy.Bubble, typeof(SelectionGroupChangedEventHandler), typeof(DataGridGrouping));
		public static readonly RoutedEvent HeaderButtonClickEvent = EventManager.RegisterRoutedEvent("OnHeaderButtonClickEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DataGridGrouping));

		/// <summary>
		/// Set from ItemsSource in OnApplyTemplate; it is null when the source is not a
		/// ListCollectionView, and then no group descriptions are set.
		/// </summary>
		private ListCollectionView LcView { get; set; }

		private string ThemePath
		{
			get
			{
				// GetType gives the runtime type, so a subclass in another assembly looks for the
				// theme in that assembly.
				var assemblyName = GetType().Assembly.GetName().Name;
				return $"/{assemblyName};component/Themes/{"DataGridGrouping.xaml"}";
			}
		}

		public Visibility HeaderButtonVisibility
		{
			get => (Visibility)GetValue(HeaderButtonVisibilityProperty);
			set => SetValue(HeaderButtonVisibilityProperty, value);
		}

		[Category("Behavior")]
		public event SelectionGroupChangedEventHandler SelectionGroupChanged
		{
			add => AddHandler(SelectionGroupChangedEvent, value);
			remove => RemoveHandler(SelectionGroupChangedEvent, value);
		}

		[Category("Behavior")]
		public event RoutedEventHandler OnHeaderButtonClickEvent
		{
			add => AddHandler(HeaderButtonClickEvent, value);
			remove => RemoveHandler(HeaderButtonClickEvent, value);
		}
		public ICommand HeaderButtonCommand
		{
			get { return headerButtonCommand; }
			set { headerButtonCommand = value; }
		}

		public ICommand ShowIconCommand
		{
			get { return showIconCommand; }
			set { showIconCommand = value; }
		}
		
		public string FirstLevel
		{
			get => GetValue(FirstLevelProperty) as string;
			set => SetValue(FirstLevelProperty, value);
		}
		public GroupIcon GroupIcon
		{
			get => (GroupIcon)GetValue(GroupIconProperty);
			set => SetValue(GroupIconProperty, value);
		}

		public object Header
		{
			get => GetValue(HeaderProperty);
			set => SetValue(HeaderProperty, value);
		}

		public bool IsDefaultHeader
		{
			get => (bool)GetValue(IsDefaultHeaderProperty);
			set => SetValue(IsDefaultHeaderProperty, value);
		}

		public string SecondLevel
		{
			get => GetValue(SecondLevelProperty) as string;
			set => SetValue(SecondLevelProperty, value);
		}

		/// <summary>
		/// Holds the group of the last first-level selection; inside this class it is written only
		/// by OnSelectionGroupChanged.
		/// </summary>
		public CollectionViewGroup SelectedGroupItem { get; set; }

		/// <summary>
		/// Refilled from the visual tree on each left mouse press; it lists every tagged
		/// ToggleButton found, including ones whose handlers were attached on earlier walks.
		/// </summary>
		private List<ToggleButton> groupItemControls = new List<ToggleButton>();
		private List<Expander> groupExpanderControls = new List<Expander>();
		/// <summary>
		/// Keeps the SelectionChanged and mouse handlers from being added again each time
		/// OnApplyTemplate reruns.
		/// </summary>
		private bool gridHandlersRegistered;
		/// <summary>
		/// Marks toggles that already have handlers, so a container met again on a later walk is
		/// not subscribed twice; the weak table does not keep discarded containers alive.
		/// </summary>
		private readonly ConditionalWeakTable<ToggleButton, object> registeredToggles = new ConditionalWeakTable<ToggleButton, object>();
		private ICommand headerButtonCommand = new RoutedCommand();
		private ICommand showIconCommand = new RoutedCommand();

		public DataGridGrouping()
		{
			// The bindings use the command objects present now; assigning another command to the
			// property later adds no binding for it.
			CommandBindings.Add(new CommandBinding(HeaderButtonCommand,
				ButtonClickCommand, CanButtonExecute));

			CommandBindings.Add(new CommandBinding(ShowIconCommand,
				ExecuteShowIconCommand, CanExecuteShowIconCommand));

			LoadingRow += DataGridGrouping_LoadingRow;
		}

		private void DataGridGrouping_LoadingRow(object sender, DataGridRowEventArgs e)
		{
			// Example: a grid named Orders loading the row at index 3 gives that row Orders3 as
			// both automation id and name; the index is read again each time a recycled row loads.
			var idColumn = Name + e.Row.GetIndex();
			AutomationProperties.SetAutomationId(e.Row, idColumn);
			AutomationProperties.SetName(e.Row, idColumn);
		}

		private void CanExecuteShowIconCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			if (e.OriginalSource is Button btn)
			{
				if (btn.Content is Image img)
				{
					try
					{
						// The group is read dynamically as nested groups: Items[0] must be a
						// subgroup whose first item has ServerStatus, and a status of 0 picks the
						// online icon, any other the offline one. A failed member lookup or an
						// empty subgroup lands in the catch and leaves the image as it was.
						dynamic group = e.Parameter as CollectionViewGroup;
						if (group != null && group.Items.Count > 0)
						{
							if ((int)group.Items[0].Items[0].ServerStatus == 0)
							{
								img.Source = new BitmapImage(new Uri(Online, UriKind.RelativeOrAbsolute));
							}
							else
							{
								img.Source = new BitmapImage(new Uri(Offline, UriKind.RelativeOrAbsolute));
							}
						}
					}
					catch(Exception)
					{
						//do nothing
					}
				}
			}
		}

		private void ExecuteShowIconCommand(object sender, ExecutedRoutedEventArgs e)
		{
		}
		private void CanButtonExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (e.OriginalSource is Button btn)
			{
				// The header button carries its group in Tag, and the group's first item decides
				// for the whole group. A missing DatabaseIsEnable member throws, is caught and
				// falls through to false, as do a non-button source and an empty group.
				if (btn.Tag is CollectionViewGroup coll && coll.Items.Count > 0)
				{
					dynamic item = coll.Items[0];
					try
					{
						if (item.DatabaseIsEnable)
						{
							e.CanExecute = true;
							return;
						}
					}
					catch (Exception)
					{
						//do nothing
					}
				}
			}
			e.CanExecute = false;

		}
		private void ButtonClickCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// The command args are passed as the source of HeaderButtonClickEvent, so
			// OnHeaderButtonClickEvent handlers receive them there.
			RaiseEvent(new RoutedEventArgs(HeaderButtonClickEvent, e));
		}

		private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is DataGridGrouping dg)
			{
				// ApplyTemplate returns false when it builds no new visual tree, as once the
				// template is in place, so OnApplyTemplate is called directly to regroup with the
				// new level.
				if (!dg.ApplyTemplate())
					dg.OnApplyTemplate();
				dg.UpdateLayout();
			}
		}


		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// With neither level set the method stops here and leaves the existing group styles
			// and descriptions as they were.
			SelectedItem = null;
			if (string.IsNullOrEmpty(FirstLevel) && string.IsNullOrEmpty(SecondLevel))
			{
				return;
			}
			if (!gridHandlersRegistered)
			{
			gridHandlersRegistered = true;
			SelectionChanged += (sender, e) =>
			{
				if (SelectedItem != null)
				{
					// A row selection raises the group event first, then unchecks every
					// first-level toggle found by the last walk.
					var newValue = new SelectionGroupChangedEventArgs(SelectedGroupItem, null);
					OnSelectionGroupChanged(newValue);
					if (sender is DataGridGrouping dg)
						foreach (var toggle in dg.groupItemControls.Where((toggle => toggle.Name == "FirstLevelControl")))
						{
							toggle.IsChecked = false;
						}
				}
			};
			PreviewMouseLeftButtonDown += (sender, e) =>
			{
				if (sender is DataGridGrouping dg)
				{
					// Fresh lists before each walk drop containers no longer in the tree;
					// registeredToggles still prevents duplicate handlers.
					dg.groupItemControls = new List<ToggleButton>();
					dg.groupExpanderControls = new List<Expander>();
					RegisterGroupItemsControlsCheckEvent(dg);
				}
			};
			}
			var groupStyleResource = new ResourceDictionary { Source = new Uri(ThemePath, UriKind.RelativeOrAbsolute) };

			var firstLevel = new GroupStyle();
			// Only None and First pick a first-level style; any other GroupIcon value leaves
			// ContainerStyle unset.
			if (GroupIcon == GroupIcon.None)
			{
				firstLevel.ContainerStyle = groupStyleResource["FirstLevelStyle"] as Style;
			}
			else if (GroupIcon == GroupIcon.First)
			{
				firstLevel.ContainerStyle = groupStyleResource["FirstLevelStyleWithIcon"] as Style;
			}

			var secondLevel = new GroupStyle { ContainerStyle = groupStyleResource["SecondLevelStyle"] as Style };
			var secondLevelWithoutFirstLevel = new GroupStyle { ContainerStyle = groupStyleResource["SecondLevelStyleWithoutFirstLevelStyle"] as Style };
			GroupStyle.Clear();

			foreach (var column in Columns.OfType<DataGridTextColumn>().Select((column => column)))
			{
				column.ElementStyle = groupStyleResource["DataGridTextColumnStyle"] as Style;
			}

			GroupStyle.Add(firstLevel);
			GroupStyle.Add(secondLevel);

			LcView = ItemsSource as ListCollectionView;
			// Without a ListCollectionView there are no group descriptions to set, though the
			// styles above stay applied.
			if (LcView == null || LcView.GroupDescriptions == null)
				return;

			// Rebuilt from scratch: FirstLevel alone gives one level with the single
			// SecondLevelStyleWithoutFirstLevelStyle style, both give two levels with the first
			// and second styles, and SecondLevel alone adds no description, so items are not
			// grouped.
			LcView.GroupDescriptions.Clear();
			if (!string.IsNullOrEmpty(FirstLevel))
			{
				LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
				if (!string.IsNullOrEmpty(SecondLevel))
					LcView.GroupDescriptions.Add(new PropertyGroupDescription(SecondLevel));
				else
				{
					GroupStyle.Clear();
					GroupStyle.Add(secondLevelWithoutFirstLevel);
				}
			}

		}

		protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			base.OnItemsSourceChanged(oldValue, newValue);
			// Regroups the new source at once, since the group descriptions live on the view and
			// not on the grid.
			OnApplyTemplate();
			UpdateLayout();
		}

		private void RegisterGroupItemsControlsCheckEvent(DependencyObject obj)
		{
			// Depth-first walk that collects only elements with a non-null Tag; it does not
			// descend into a ToggleButton, but does into an Expander and every other element.
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				DependencyObject o = VisualTreeHelper.GetChild(obj, i);
				if (o is ToggleButton)
				{
					var toggleButton = o as ToggleButton;
					if (toggleButton.Tag != null)
					{
						groupItemControls.Add(toggleButton);
						// Toggles already subscribed are still listed above, so the lists stay
						// complete while each toggle keeps one set of handlers.
						if (registeredToggles.TryGetValue(toggleButton, out _))
							continue;
						registeredToggles.Add(toggleButton, null);
						toggleButton.Checked += (sender, e) =>
						{
							// A first-level toggle makes its Tag group the selection, unchecks the
							// other first-level toggles and clears the row selection, so a group
							// selection and a row selection exclude each other.
							if (sender is ToggleButton toggleButtonSender && toggleButton.Name == "FirstLevelControl")
							{
								var args = new SelectionGroupChangedEventArgs(SelectedGroupItem, ((ToggleButton)sender).Tag as CollectionViewGroup);
								OnSelectionGroupChanged(args);
								foreach (var toggle in groupItemControls.Where((tb => tb.Name == "FirstLevelControl")).Where((tb => tb != sender)))
								{
									toggle.IsChecked = false;
								}
								SelectedItem = null;
							}
						};
						toggleButton.Unchecked += (sender, e) =>
						{
							// Unchecking the toggle of the current group is undone, so the
							// selected group stays checked until another group is chosen.
							if (sender is ToggleButton toggleButtonSender && toggleButtonSender.Name == "FirstLevelControl" && toggleButtonSender.Name == "FirstLevelControl" && (toggleButtonSender.Tag as CollectionViewGroup) == SelectedGroupItem)
							{
								toggleButtonSender.IsChecked = true;
							}
						};
						toggleButton.MouseDoubleClick += (sender, e) =>
						{
							if (sender is ToggleButton toggleBut)
							{
								// Pairs the toggle with the collected expander of the same Name
								// and Tag, so a double click opens or closes that group; the click
								// is marked handled only when a match is found.
								var expander = groupExpanderControls.Where((ex => ex.Name == toggleBut.Name))
										.Where((ex => ex.Tag == toggleBut.Tag)).FirstOrDefault();
								if (expander != null)
								{
									expander.IsExpanded = !expander.IsExpanded;
									e.Handled = true;
								}
							}
						};
					}


				}
				else
				{
					if (o is Expander)
					{
						var expander = o as Expander;
						if (expander.Tag != null)
						{
							groupExpanderControls.Add(expander);
						}
					}
					RegisterGroupItemsControlsCheckEvent(o);
				}
			}
		}

		private void OnSelectionGroupChanged(SelectionGroupChangedEventArgs e)
		{
			// Stored before raising, so handlers that read SelectedGroupItem already see the new
			// group.
			SelectedGroupItem = e.NewValue as CollectionViewGroup;
			RaiseEvent(e);
		}

		/// <summary>
		/// Assigning a double gives a pixel width, so after the first pass every star column is fixed
		/// and later passes keep the widths. Example: ActualWidth 402 gives 400, and fixed columns
		/// total 100. With 1* and 2* the star total is 3, so the columns get 100 and 200.
		/// </summary>
		private void CalcWidth()
		{
			try
			{
				double parentWidth = ActualWidth - 2;
				var widthOld = (double)0;
				double widthStarTot = 0;
				foreach (var column in Columns)
				{
					if (column.Width.UnitType == DataGridLengthUnitType.Star)
					{
						widthStarTot = widthStarTot + column.Width.Value;
					}
					else
					{
						// Pixel columns count their declared width, while Auto and size-to-cells
						// columns count their current ActualWidth.
						widthOld = widthOld + (column.Width.UnitType == DataGridLengthUnitType.Pixel ? column.Width.Value : column.ActualWidth);
					}
				}

				foreach (var column in Columns)
				{
					var index = Columns.IndexOf(column);
					if (column.Width.UnitType == DataGridLengthUnitType.Star)
					{
						var columnWidth = column.Width.Value / widthStarTot * (parentWidth - widthOld);
						Columns[index].Width = columnWidth;
					}
					else
					{
						// Pixel widths are written back unchanged; columns of other non-star units
						// keep their setting.
						var width = column.Width.Value;
						if (column.Width.UnitType == DataGridLengthUnitType.Pixel)
							Columns[index].Width = width;
					}
				}
			}
			catch
			{
				//do nothing
			}
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			// Runs on every render pass, after the base grid has drawn.
			CalcWidth();
		}

		public void ScrollToTop()
		{
			// Does nothing for an empty grid; otherwise brings the first item of the view into
			// view.
			if (Items != null && Items.Count > 0)
			{
				ScrollIntoView(Items[0]);
			}
		}
	}
}
