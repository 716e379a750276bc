/*
 * A settings window that holds a positive whole-number count and a checkbox, then opens the
 * HlasovaciListkySCarovymKodem window as a dialog with the SVJschuze data, that count and the
 * checkbox state. The count lives in _numValue and is mirrored into txtNum by the NumValue setter.
 * The up and down buttons and typed text all change it through that setter. Non-digit keystrokes
 * are dropped before they reach the box.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace HlasovaniSVJ.sestavy
{
  /// <summary>
  /// Interaction logic for HlasovaciListkySCarovymKodemNastaveni.xaml
  /// </summary>
  public partial class HlasovaciListkySCarovymKodemNastaveni : Window
  {
    private SVJschuze dataSource { get; set; }

    public HlasovaciListkySCarovymKodemNastaveni(SVJschuze _dataSource)
    {
      dataSource = _dataSource;
      // Must run before txtNum is touched, since the XAML creates the controls.
      InitializeComponent();
      txtNum.Text = _numValue.ToString();
      textBlockPocetUsneseni.Text += dataSource.Otazky.Count.ToString() + ")";
    }

    private int _numValue = 1;

    public int NumValue
    {
      get => _numValue;
      set
      {
        _numValue = value;
        // Writing the text raises TextChanged again; that handler parses back the same value, so
        // the round trip stops there.
        txtNum.Text = value.ToString();
      }
    }

    private void cmdUp_Click(object sender, RoutedEventArgs e)
    {
      NumValue++;
    }

    private void cmdDown_Click(object sender, RoutedEventArgs e)
    {
      // Keeps the count at 1 or more.
      if (NumValue > 1)
      {
        NumValue--;
      }
    }
    private void txtNum_TextChanged(object sender, TextChangedEventArgs e)
    {
      // An emptied box is left alone here; LostFocus writes 1 back into it.
      if ((txtNum == null) || (txtNum.Text == string.Empty))
      {
        return;
      }

      // Pasted text or a number above 32767 puts back the last count.
      if (!short.TryParse(txtNum.Text, out short pocet))
      {
        txtNum.Text = NumValue.ToString();
        return;
      }

      NumValue = pocet;

      // A typed "0" parses to 0 and is raised to 1, which also rewrites the box.
      if (NumValue == 0)
        NumValue = 1;
    }

    private void BtnNahled_Click(object sender, RoutedEventArgs e)
    {
      HlasovaciListkySCarovymKodem hlasovaciListkyProOtazku = new HlasovaciListkySCarovymKodem(dataSource, NumValue, chkProProti.IsChecked);
      hlasovaciListkyProOtazku.ShowDialog();
    }

    private void BtnKonec_Click(object sender, RoutedEventArgs e)
    {
      // Closes the window with a false result.
      DialogResult = false;
    }

    /// <summary>
    /// Matches any run of non-digit characters, so "12" passes and "1a" or "-" is blocked.
    /// </summary>
    private static Regex _regex = new Regex("[^0-9]+"); //regex that matches disallowed text

    private static bool IsTextAllowed(string text)
    {
      return !_regex.IsMatch(text);
    }

    private void TxtNum_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      e.Handled = !IsTextAllowed(e.Text);
    }

    private void TxtNum_LostFocus(object sender, RoutedEventArgs e)
    {
      if (txtNum.Text == string.Empty)
      {
        txtNum.Text = "1";
      }
    }

  }
}
