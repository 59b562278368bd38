/*
 * Builds the visual tree for one row of a league standings list, returning a new StackLayout each
 * time LoadDataTemplate is called. The row is a single-row Grid of eleven columns: a position
 * label, a flag image, the team name and eight numeric labels, with a thin separator line
 * underneath. All shown values come from bindings by property name against the row's
 * BindingContext, while fonts and sizes are local values layered over a dynamic style. Taps
 * anywhere on the row go to the owning page's TapGestureRecognizer_Tapped, so root must be
 * assigned before the template is loaded.
 */
using System;
using Xamarin.Forms;

namespace jalraren.Views {
	public partial class SoccerLeagueTable : ContentPage
	{
		private sealed partial class StandingRow
		{
			/// <summary>
			/// Owning page, used only as the target of the tap handler; it must be non-null before
			/// LoadDataTemplate runs, because creating the delegate from a null instance throws
			/// NullReferenceException.
			/// </summary>
			internal SoccerLeagueTable root;

			/// <summary>
			/// Each call creates fresh controls, so rows never share views; the only thing every
			/// row shares is the page's tap handler method.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var _TapGestureRecognizer = new Xamarin.Forms.TapGestureRecognizer {
					NumberOfTapsRequired=1
				};
				// The delegate is bound to the root instance, so each row's recognizer calls the
				// same method on the same page object.
				var _TapGestureRecognizer_Tapped = new System.EventHandler(root.TapGestureRecognizer_Tapped);
				_TapGestureRecognizer.Tapped += _TapGestureRecognizer_Tapped;
				// A single star-sized row that takes whatever height the row is given.
				var _RowDefinition = new Xamarin.Forms.RowDefinition {
					Height = new Xamarin.Forms.GridLength(1, Xamarin.Forms.GridUnitType.Star)
				};
				// Star widths are relative, not absolute: the eleven values sum to 0.71, so the
				// team column (0.29) gets about 0.29 / 0.71 ≈ 41% of the width and each 0.04
				// column about 5.6%; changing any one value resizes all the others.
				var _ColumnDefinition = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition1 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.05, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition2 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.29, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition3 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition4 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition5 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition6 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition7 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition8 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition9 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.05, Xamarin.Forms.GridUnitType.Star)
				};
				var _ColumnDefinition10 = new Xamarin.Forms.ColumnDefinition {
					Width = new Xamarin.Forms.GridLength(0.04, Xamarin.Forms.GridUnitType.Star)
				};
				var _Label = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand, 
					HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand
				};
				// Binding paths resolve against the BindingContext the row inherits; a path the
				// item lacks leaves the text empty instead of throwing.
				_Label.SetBinding(Xamarin.Forms.Label.TextProperty, "ListNum");
				// The style is looked up by resource key and re-applied if that resource changes;
				// the font values set locally below take precedence over style setters, so they
				// hold whatever the style says.
				_Label.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				// The converter parses the string "11" to a double font size using invariant
				// culture.
				_Label.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				_Label.SetValue(Label.FontAttributesProperty, new Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				// The position cell is the only one whose background and text color come from the
				// item, so it can be color-coded per row; the other labels use fixed colors.
				_Label.SetBinding(Xamarin.Forms.VisualElement.BackgroundColorProperty, "OutComeColor");
				_Label.SetBinding(Xamarin.Forms.Label.TextColorProperty, "TextColor");
				// Height is fixed at 20 while the width comes from column 1 (0.05 star).
				var imgTeamFlag = new Xamarin.Forms.Image {
					VerticalOptions = Xamarin.Forms.LayoutOptions.Center, 
					HeightRequest = 20
				};
				imgTeamFlag.SetBinding(Xamarin.Forms.Image.SourceProperty, "Flag");
				// TailTruncation cuts a long team name with an ellipsis so it stays on one line
				// within column 2.
				var _Label1 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.TailTruncation, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Start
				};
				_Label1.SetBinding(Xamarin.Forms.Label.TextProperty, "Team");
				_Label1.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label1.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label1.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				// Labels 2 to 8 differ only in their binding path and grid column; a change to one
				// usually needs to be repeated in all of them.
				var _Label2 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label2.SetBinding(Xamarin.Forms.Label.TextProperty, "Ended");
				_Label2.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label2.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label2.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				var _Label3 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label3.SetBinding(Xamarin.Forms.Label.TextProperty, "Winned");
				_Label3.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label3.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label3.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				var _Label4 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label4.SetBinding(Xamarin.Forms.Label.TextProperty, "Drawed");
				_Label4.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label4.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label4.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				var _Label5 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label5.SetBinding(Xamarin.Forms.Label.TextProperty, "Lossed");
				_Label5.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label5.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label5.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				var _Label6 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label6.SetBinding(Xamarin.Forms.Label.TextProperty, "Golaed");
				_Label6.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label6.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label6.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				var _Label7 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label7.SetBinding(Xamarin.Forms.Label.TextProperty, "Eated");
				_Label7.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label7.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label7.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				var _Label8 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = new Xamarin.Forms.Color(0, 0, 0, 1), 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label8.SetBinding(Xamarin.Forms.Label.TextProperty, "Averaged");
				_Label8.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label8.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label8.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				// The points column alone is red and bold, setting it apart from the other
				// numbers.
				var _Label9 = new Xamarin.Forms.Label {
					LineBreakMode = Xamarin.Forms.LineBreakMode.NoWrap, 
					TextColor = Xamarin.Forms.Color.Red, 
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center, 
					VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand, 
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
				};
				_Label9.SetBinding(Xamarin.Forms.Label.TextProperty, "Points");
				_Label9.SetDynamicResource(Xamarin.Forms.VisualElement.StyleProperty, "ListItemDetailTextStyle");
				_Label9.SetValue(Label.FontFamilyProperty, "FontRobotoM");
				_Label9.SetValue(Label.FontSizeProperty, new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
				_Label9.SetValue(Label.FontAttributesProperty, new Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
				// The order of the column definitions here fixes the indices 0 to 10 used by
				// Grid.Column below.
				var _Grid = new Xamarin.Forms.Grid {
					RowDefinitions = {
						_RowDefinition
					}, 
					ColumnDefinitions = {
						_ColumnDefinition, 
						_ColumnDefinition1, 
						_ColumnDefinition2, 
						_ColumnDefinition3, 
						_ColumnDefinition4, 
						_ColumnDefinition5, 
						_ColumnDefinition6, 
						_ColumnDefinition7, 
						_ColumnDefinition8, 
						_ColumnDefinition9, 
						_ColumnDefinition10
					}
				};
				// Each child's column index matches its position in the column list; two children
				// given the same index would be drawn on top of each other.
				_Label.SetValue(Grid.RowProperty, 0);
				_Label.SetValue(Grid.ColumnProperty, 0);
				_Grid.Children.Add(_Label);
				imgTeamFlag.SetValue(Grid.RowProperty, 0);
				imgTeamFlag.SetValue(Grid.ColumnProperty, 1);
				_Grid.Children.Add(imgTeamFlag);
				_Label1.SetValue(Grid.RowProperty, 0);
				_Label1.SetValue(Grid.ColumnProperty, 2);
				_Grid.Children.Add(_Label1);
				_Label2.SetValue(Grid.RowProperty, 0);
				_Label2.SetValue(Grid.ColumnProperty, 3);
				_Grid.Children.Add(_Label2);
				_Label3.SetValue(Grid.RowProperty, 0);
				_Label3.SetValue(Grid.ColumnProperty, 4);
				_Grid.Children.Add(_Label3);
				_Label4.SetValue(Grid.RowProperty, 0);
				_Label4.SetValue(Grid.ColumnProperty, 5);
				_Grid.Children.Add(_Label4);
				_Label5.SetValue(Grid.RowProperty, 0);
				_Label5.SetValue(Grid.ColumnProperty, 6);
				_Grid.Children.Add(_Label5);
				_Label6.SetValue(Grid.RowProperty, 0);
				_Label6.SetValue(Grid.ColumnProperty, 7);
				_Grid.Children.Add(_Label6);
				_Label7.SetValue(Grid.RowProperty, 0);
				_Label7.SetValue(Grid.ColumnProperty, 8);
				_Grid.Children.Add(_Label7);
				_Label8.SetValue(Grid.RowProperty, 0);
				_Label8.SetValue(Grid.ColumnProperty, 9);
				_Grid.Children.Add(_Label8);
				_Label9.SetValue(Grid.RowProperty, 0);
				_Label9.SetValue(Grid.ColumnProperty, 10);
				_Grid.Children.Add(_Label9);
				// Top padding of 5, then the grid, then a 1-unit-high BoxView stretched across the
				// full width at the bottom as a separator.
				var _StackLayout = new Xamarin.Forms.StackLayout {
					Padding = new Xamarin.Forms.Thickness(0, 5, 0, 0), 
					Children = { 
						_Grid, 
						new Xamarin.Forms.BoxView {
							HeightRequest = 1, 
							VerticalOptions = Xamarin.Forms.LayoutOptions.End, 
							HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand, 
							BackgroundColor = new Xamarin.Forms.Color(0.49803921580314636, 0.5607843399047852, 0.6509804129600525, 1)
						}
					}
				};
				// A name scope on the row's root lets "imgTeamFlag" be looked up by name within
				// this row's tree; because every call makes its own scope, the same name in many
				// rows does not collide.
				var nameScope = new Xamarin.Forms.Internals.NameScope();
				Xamarin.Forms.Internals.NameScope.SetNameScope(_StackLayout, nameScope);
				((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("imgTeamFlag", imgTeamFlag);
				// StyleId takes the element's name only when nothing has assigned one already.
				if (imgTeamFlag.StyleId == null)
					imgTeamFlag.StyleId = "imgTeamFlag";
				// The recognizer sits on the outer StackLayout, so a tap on any part of the row,
				// including padding and the separator, raises the handler.
				_StackLayout.GestureRecognizers.Add(_TapGestureRecognizer);
				return _StackLayout;
			}
		}
	}
}
