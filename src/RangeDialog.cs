/*
 * Lets the user pick a start and finish number from 1 to a given maximum and reports them through
 * OnConfirm, closing only when start does not exceed finish.
 */
using System;
using System.Windows.Forms;

public sealed partial class RangeDialog : Form 
{
    /// <summary>
    /// フォームに渡されるイベント
    /// </summary>
    // デリゲート
    public delegate void RangeChosenHandler( int start, int finish );

    // 戻すよ用イベント
    public RangeChosenHandler OnConfirm;

    public RangeDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Maximum is set before Value because the designer leaves both at 99999; lowering Maximum
    /// clamps Value, and a Value outside Minimum..Maximum throws. Example: max 40 accepts s and f
    /// from 1 to 40.
    /// </summary>
    public RangeDialog( int s, int f, int max )
    {
        InitializeComponent();
        numStart.Minimum = 1;
        numStart.Maximum = max;
        numStart.Value = s;

        numFinish.Minimum = 1;
        numFinish.Maximum = max;
        numFinish.Value = f;
    }

    /// <summary>
    /// 保存ボタン
    /// </summary>
    private void buttonSave_Click( object sender, EventArgs e )
    {
        // Equal values are accepted as a one-number range.
        if( numStart.Value <= numFinish.Value )
        {
            OnConfirm( ( int )numStart.Value, ( int )numFinish.Value );
            Close();
        }
        else
        {
            MessageBox.Show( "Range is wrong. Please correct the range.", "Error" );
        }
    }

    /// <summary>
    /// 最終ページをセットするボタン
    /// </summary>
    private void buttonSet_Click( object sender, EventArgs e )
    {
        numFinish.Value = numFinish.Maximum;
    }
}
