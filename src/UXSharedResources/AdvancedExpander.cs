/*
 * A WPF control that lays out a header (text, image, tool tip and an optional check box) over
 * basic and advanced content, all exposed as dependency properties for binding and styling. Its
 * visuals come from a default style keyed on this type, which the static constructor selects. Once
 * that style's template is applied, the control finds an Expander named "AdvancedContentExpander"
 * inside it and listens for its Expanded event, scrolling it into view so the newly shown advanced
 * content is visible. The static Get/Set pairs read and write the same properties on any
 * DependencyObject.
 */
namespace UXSharedResources;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

/// <summary>
/// An advanced expander that provides optional elements.
/// </summary>
public class AdvancedExpander : UserControl
{
   // Dependency properties

   public static readonly DependencyProperty BasicContentProperty = DependencyProperty.Register(
      nameof(BasicContent), typeof(UIElement), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));

   public static readonly DependencyProperty AdvancedContentProperty = DependencyProperty.Register(
      nameof(AdvancedContent), typeof(UIElement), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));

   public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register(
      nameof(HeaderText), typeof(string), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));

   public static readonly DependencyProperty HeaderImageProperty = DependencyProperty.Register(
      nameof(HeaderImage), typeof(ImageSource), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));

   public static readonly DependencyProperty HeaderToolTipProperty = DependencyProperty.Register(
      nameof(HeaderToolTip), typeof(UIElement), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));

   public static readonly DependencyProperty HasCheckBoxProperty = DependencyProperty.Register(
      nameof(HasCheckBox), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(false));

   /// <summary>
   /// Two-way by default, so a binding written without a Mode still pushes the user's check box
   /// changes back to the source.
   /// </summary>
   public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
      nameof(IsChecked), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

   /// <summary>
   /// Defaults to true, so the control starts expanded unless a caller sets it to false.
   /// </summary>
   public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
      nameof(IsExpanded), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(true));

   /// <summary>
   /// Defaults to true, so the content is enabled unless a caller sets it to false.
   /// </summary>
   public static readonly DependencyProperty IsContentEnabledProperty = DependencyProperty.Register(
      nameof(IsContentEnabled), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(true));

   /// <summary>
   /// Gets or sets the 'always' visible content.
   /// </summary>
   public UIElement BasicContent
   {
      // GetValue returns object, so each wrapper casts it; a null default casts cleanly to null
      // for these reference types.
      get => (UIElement)GetValue(BasicContentProperty);
      set => SetValue(BasicContentProperty, value);
   }

   /// <summary>
   /// Gets or sets the 'advanced' expandable content.
   /// </summary>
   public UIElement AdvancedContent
   {
      get => (UIElement)GetValue(AdvancedContentProperty);
      set => SetValue(AdvancedContentProperty, value);
   }

   /// <summary>
   /// Gets or sets the header text.
   /// </summary>
   [Localizability(LocalizationCategory.Text)]
   public string HeaderText
   {
      get => (string)GetValue(HeaderTextProperty);
      set => SetValue(HeaderTextProperty, value);
   }

   /// <summary>
   /// Gets or sets the header image.
   /// </summary>
   public ImageSource HeaderImage
   {
      get => (ImageSource)GetValue(HeaderImageProperty);
      set => SetValue(HeaderImageProperty, value);
   }

   /// <summary>
   /// Gets or sets the header tool tip.
   /// </summary>
   [Localizability(LocalizationCategory.ToolTip)]
   public UIElement HeaderToolTip
   {
      get => (UIElement)GetValue(HeaderToolTipProperty);
      set => SetValue(HeaderToolTipProperty, value);
   }

   /// <summary>
   /// Gets or sets whether a check box is shown in the header.
   /// </summary>
   public bool HasCheckBox
   {
      // Unboxing is safe here because the registered default is false, so GetValue yields a bool
      // even when nothing was set.
      get => (bool)GetValue(HasCheckBoxProperty);
      set => SetValue(HasCheckBoxProperty, value);
   }

   /// <summary>
   /// Gets or sets whether the check box in the header is checked (if shown).
   /// </summary>
   public bool IsChecked
   {
      get => (bool)GetValue(IsCheckedProperty);
      set => SetValue(IsCheckedProperty, value);
   }

   /// <summary>
   /// Gets or sets whether the expander is initially expanded (true) or collapsed (false).
   /// </summary>
   public bool IsExpanded
   {
      get => (bool)GetValue(IsExpandedProperty);
      set => SetValue(IsExpandedProperty, value);
   }

   /// <summary>
   /// Gets or sets whether the content is enabled (or disabled).
   /// </summary>
   public bool IsContentEnabled
   {
      get => (bool)GetValue(IsContentEnabledProperty);
      set => SetValue(IsContentEnabledProperty, value);
   }

   // Static accessors

   #region Dependency properties - Accessors - BasicContent

   public static void SetBasicContent(DependencyObject target, UIElement value)
   {
      // These static accessors take any DependencyObject rather than an AdvancedExpander, so they
      // can store the value on other elements too.
      target.SetValue(BasicContentProperty, value);
   }

   public static UIElement GetBasicContent(DependencyObject target)
   {
      return (UIElement)target.GetValue(BasicContentProperty);
   }

   #endregion

   #region Dependency properties - Accessors - AdvancedContent

   public static void SetAdvancedContent(DependencyObject target, UIElement value)
   {
      target.SetValue(AdvancedContentProperty, value);
   }

   public static UIElement GetAdvancedContent(DependencyObject target)
   {
      return (UIElement)target.GetValue(AdvancedContentProperty);
   }

   #endregion

   #region Dependency properties - Accessors - HeaderText

   public static void SetHeaderText(DependencyObject target, string value)
   {
      target.SetValue(HeaderTextProperty, value);
   }

   public static string GetHeaderText(DependencyObject target)
   {
      return (string)target.GetValue(HeaderTextProperty);
   }

   #endregion

   #region Dependency properties - Accessors - HeaderImage

   public static void SetHeaderImage(DependencyObject target, ImageSource value)
   {
      target.SetValue(HeaderImageProperty, value);
   }

   public static ImageSource GetHeaderImage(DependencyObject target)
   {
      return (ImageSource)target.GetValue(HeaderImageProperty);
   }

   #endregion

   #region Dependency properties - Accessors - HeaderToolTip

   public static void SetHeaderToolTip(DependencyObject target, UIElement value)
   {
      target.SetValue(HeaderToolTipProperty, value);
   }

   public static UIElement GetHeaderToolTip(DependencyObject target)
   {
      return (UIElement)target.GetValue(HeaderToolTipProperty);
   }

   #endregion

   #region Dependency properties - Accessors - HasCheckBox

   public static void SetHasCheckBox(DependencyObject target, bool value)
   {
      target.SetValue(HasCheckBoxProperty, value);
   }

   public static bool GetHasCheckBox(DependencyObject target)
   {
      // On a target with no value set, this returns the registered default, false.
      return (bool)target.GetValue(HasCheckBoxProperty);
   }

   #endregion

   #region Dependency properties - Accessors - IsChecked

   public static void SetIsChecked(DependencyObject target, bool value)
   {
      target.SetValue(IsCheckedProperty, value);
   }

   public static bool GetIsChecked(DependencyObject target)
   {
      return (bool)target.GetValue(IsCheckedProperty);
   }

   #endregion

   /// <summary>
   /// Overriding the default style key makes WPF look up a style keyed on AdvancedExpander rather
   /// than UserControl; without it, the template containing the named expander would not be
   /// applied.
   /// </summary>
   static AdvancedExpander()
   {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvancedExpander), new FrameworkPropertyMetadata(typeof(AdvancedExpander)));
   }

   /// <summary>
   /// Set in OnApplyTemplate; it stays null before a template is applied or when the template has
   /// no matching Expander.
   /// </summary>
   Expander? advancedContentExpander;

   public override void OnApplyTemplate()
   {
      // The base call runs first so the template is in place before named parts are looked up.
      base.OnApplyTemplate();

      // FindName gives null when no element has that name, and 'as' gives null when the element is
      // not an Expander; either way the event hookup below is skipped.
      advancedContentExpander = Template.FindName("AdvancedContentExpander", this) as Expander;
      if (advancedContentExpander != null)
      {
         advancedContentExpander.Expanded += OnAdvancedContentExpanderExpandedEvent;
      }
   }

   void OnAdvancedContentExpanderExpandedEvent(object sender, RoutedEventArgs e)
   {
      // The state is checked again because the handler only acts while the expander is actually
      // open.
      if (advancedContentExpander != null && advancedContentExpander.IsExpanded)
      {
         // BringIntoView asks the enclosing scroll host to scroll the expander into view, so the
         // advanced content that just opened is visible without scrolling by hand.
         advancedContentExpander.BringIntoView();
      }
   }
}
