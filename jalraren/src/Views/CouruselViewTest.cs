/*
 * Builds, in code, the item template for a list-style view: each item becomes a ViewCell wrapping
 * a StackLayout that carries a single-tap recognizer and a one-row, five-column Grid. The text,
 * font family, icons and visibility of the grid's views are bound by property name to the item's
 * BindingContext, so the item type must expose those names exactly as spelled here. The centre
 * column stacks a thin bar, a ring image and a minute label in the same cell, and two visibility
 * bindings choose which of the last two show.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.ViewModels;
using jalraren.Models;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Contracts;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Enums;
using Xamarin.Essentials;

namespace jalraren.Views
{
public partial class CouruselViewTest : ContentPage
{
  /// <summary>
  /// Returns a new template on each call; nothing is cached, so callers that call it repeatedly get
  /// distinct templates.
  /// </summary>
  private DataTemplate LoadDataTemplate()
  {
    DataTemplate dataTemplate;
    // The factory runs once for each cell the list creates, so every cell gets its own views and
    // its own tap subscription, while all cells share the same Tapped handler.
    dataTemplate = new DataTemplate(() =>
    {
    TapGestureRecognizer lstTimelineTap;
    ColumnDefinition col1;
    ColumnDefinition col2;
    ColumnDefinition col3;
    ColumnDefinition col4;
    ColumnDefinition col5;
    RowDefinition row;
    Label lblHomeTeam;
    Image imgHomeTeamState;
    BoxView horizontalLine;
    Image imageSpacer;
    Label lblMatchMinute;
    Image imgAwayTeamState;
    Label lblAwayTeam;
    Grid grdMain;
    StackLayout sl;
    ViewCell viewCell;

      viewCell = new ViewCell();
      sl = new StackLayout();
      grdMain = new Grid();

      lstTimelineTap = new TapGestureRecognizer();
      lstTimelineTap.NumberOfTapsRequired = 1;
      lstTimelineTap.Tapped += lstTimelineTap_Tapped;
      // The recognizer sits on the StackLayout that wraps the grid, so a tap anywhere on the
      // cell's content raises Tapped.
      sl.GestureRecognizers.Add(lstTimelineTap);

      // Star weights sum to 0.9 and act only as ratios: column 0 gets 0.35 / 0.9, about 39% of the
      // width, the centre column about 11%, and each icon column about 5.6%.
      col1 = new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) };
      col2 = new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) };
      col3 = new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) };
      col4 = new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) };
      col5 = new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) };
      grdMain.ColumnDefinitions.Add(col1);
      grdMain.ColumnDefinitions.Add(col2);
      grdMain.ColumnDefinitions.Add(col3);
      grdMain.ColumnDefinitions.Add(col4);
      grdMain.ColumnDefinitions.Add(col5);

      // A single row of fixed 50-unit height; every view below lands in it, since none sets
      // Grid.Row.
      row = new RowDefinition { Height = new GridLength(50) };
      grdMain.RowDefinitions.Add(row);

      lblHomeTeam = new Label();
      lblHomeTeam.SetBinding(Label.TextProperty, "homeNewsText");
      lblHomeTeam.VerticalOptions = LayoutOptions.Center;
      Grid.SetColumn(lblHomeTeam, 0);
      // EndAndExpand pushes the home text toward the centre, mirroring StartAndExpand on the away
      // label in column 4.
      lblHomeTeam.HorizontalOptions = LayoutOptions.EndAndExpand;
      lblHomeTeam.Padding = new Thickness(5, 5, 5, 5);
      lblHomeTeam.FontSize = 12;
      lblHomeTeam.TextColor = Color.Black;
      lblHomeTeam.SetBinding(Label.FontFamilyProperty, "evFont");
      grdMain.Children.Add(lblHomeTeam);

      imgHomeTeamState = new Image();
      Grid.SetColumn(imgHomeTeamState, 1);
      imgHomeTeamState.VerticalOptions = LayoutOptions.Center;
      imgHomeTeamState.SetBinding(Image.SourceProperty, "homestateIcon");
      imgHomeTeamState.Margin = new Thickness(0, 0, 0, 0);
      imgHomeTeamState.MinimumHeightRequest = 15;
      imgHomeTeamState.HorizontalOptions = LayoutOptions.CenterAndExpand;
      grdMain.Children.Add(imgHomeTeamState);

      // A 1-unit-wide black bar aligned to the bottom of the centre column, added first so the
      // ring image and minute label added later render over it.
      horizontalLine = new BoxView();
      Grid.SetColumn(horizontalLine, 2);
      horizontalLine.VerticalOptions = LayoutOptions.End;
      horizontalLine.HorizontalOptions = LayoutOptions.Center;
      horizontalLine.WidthRequest = 1;
      horizontalLine.Color = Color.Black;
      grdMain.Children.Add(horizontalLine);

      imageSpacer = new Image();
      imageSpacer.BackgroundColor = Color.White;
      imageSpacer.VerticalOptions = LayoutOptions.Center;
      // Visibility is bound separately from the label's, so an item can show the ring, the minute,
      // both or neither, all overlapping in column 2.
      imageSpacer.SetBinding(VisualElement.IsVisibleProperty, "imgVisibility");
      Grid.SetColumn(imageSpacer, 2);
      imageSpacer.Source = "matchring.png";
      imageSpacer.Margin = new Thickness(0, 0, 0, 0);
      imageSpacer.MinimumHeightRequest = 15;
      imageSpacer.HorizontalOptions = LayoutOptions.CenterAndExpand;
      grdMain.Children.Add(imageSpacer);

      lblMatchMinute = new Label();
      lblMatchMinute.BackgroundColor = Color.White;
      lblMatchMinute.VerticalOptions = LayoutOptions.Center;
      // The binding path is spelled lblVisibilty; it resolves only if the item property has that
      // exact name.
      lblMatchMinute.SetBinding(VisualElement.IsVisibleProperty, "lblVisibilty");
      lblMatchMinute.SetBinding(Label.TextProperty, "matchMinute");
      Grid.SetColumn(lblMatchMinute, 2);
      lblMatchMinute.HorizontalOptions = LayoutOptions.CenterAndExpand;
      lblMatchMinute.Padding = new Thickness(5, 5, 5, 5);
      lblMatchMinute.FontSize = 14;
      lblMatchMinute.TextColor = Color.Black;
      lblMatchMinute.SetBinding(Label.FontFamilyProperty, "evFont");
      grdMain.Children.Add(lblMatchMinute);

      imgAwayTeamState = new Image();
      Grid.SetColumn(imgAwayTeamState, 3);
      imgAwayTeamState.VerticalOptions = LayoutOptions.Center;
      imgAwayTeamState.SetBinding(Image.SourceProperty, "awaystateIcon");
      imgAwayTeamState.Margin = new Thickness(0, 0, 0, 0);
      imgAwayTeamState.MinimumHeightRequest = 15;
      imgAwayTeamState.HorizontalOptions = LayoutOptions.CenterAndExpand;
      grdMain.Children.Add(imgAwayTeamState);

      lblAwayTeam = new Label();
      lblAwayTeam.SetBinding(Label.TextProperty, "awayNewsText");
      lblAwayTeam.VerticalOptions = LayoutOptions.Center;
      Grid.SetColumn(lblAwayTeam, 4);
      lblAwayTeam.HorizontalOptions = LayoutOptions.StartAndExpand;
      lblAwayTeam.Padding = new Thickness(5, 5, 5, 5);
      lblAwayTeam.FontSize = 12;
      lblAwayTeam.TextColor = Color.Black;
      lblAwayTeam.SetBinding(Label.FontFamilyProperty, "evFont");
      grdMain.Children.Add(lblAwayTeam);

      // The grid is the stack's only child, and the stack becomes the cell's view.
      sl.Children.Add(grdMain);
      viewCell.View = sl;
      return viewCell;
    });
    return dataTemplate;
  }
}
}
