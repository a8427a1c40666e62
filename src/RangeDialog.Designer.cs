using System.Windows.Forms;

public sealed partial class RangeDialog
{
    /// <summary>
    /// リソースをクリーンアップします。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// フォーム デザイナのサポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RangeDialog ) );
        this.labelStart = new System.Windows.Forms.Label();
        this.numStart = new System.Windows.Forms.NumericUpDown();
        this.numFinish = new System.Windows.Forms.NumericUpDown();
        this.labelFinish = new System.Windows.Forms.Label();
        this.buttonSave = new System.Windows.Forms.Button();
        this.buttonSet = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
        ( ( System.ComponentModel.ISupportInitialize )( this.numStart ) ).BeginInit();
        ( ( System.ComponentModel.ISupportInitialize )( this.numFinish ) ).BeginInit();
        this.SuspendLayout();
        // 
        // labelStart
        // 
        this.labelStart.AutoSize = true;
        this.labelStart.Font = new System.Drawing.Font( "MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
        this.labelStart.Location = new System.Drawing.Point( 6, 16 );
        this.labelStart.Name = "labelStart";
        this.labelStart.Size = new System.Drawing.Size( 95, 15 );
        this.labelStart.TabIndex = 0;
        this.labelStart.Text = "ダウンロード 開始：";
        // 
        // numStart
        // 
        this.numStart.Location = new System.Drawing.Point( 107, 16 );
        this.numStart.Maximum = new decimal( new int[] { 99999, 0, 0, 0 } );
        this.numStart.Name = "numStart";
        this.numStart.Size = new System.Drawing.Size( 52, 20 );
        this.numStart.TabIndex = 1;
        this.numStart.Value = new decimal( new int[] { 99999, 0, 0, 0 } );
        // 
        // numFinish
        // 
        this.numFinish.Location = new System.Drawing.Point( 222, 16 );
        this.numFinish.Maximum = new decimal( new int[] { 99999, 0, 0, 0 } );
        this.numFinish.Name = "numFinish";
        this.numFinish.Size = new System.Drawing.Size( 52, 20 );
        this.numFinish.TabIndex = 2;
        this.numFinish.Value = new decimal( new int[] { 99999, 0, 0, 0 } );
        // 
        // labelFinish
        // 
        this.labelFinish.AutoSize = true;
        this.labelFinish.Font = new System.Drawing.Font( "MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
        this.labelFinish.Location = new System.Drawing.Point( 168, 16 );
        this.labelFinish.Name = "labelFinish";
        this.labelFinish.Size = new System.Drawing.Size( 47, 15 );
        this.labelFinish.TabIndex = 3;
        this.labelFinish.Text = "終了：";
        // 
        // buttonSave
        // 
        this.buttonSave.Location = new System.Drawing.Point( 120, 51 );
        this.buttonSave.Name = "buttonSave";
        this.buttonSave.Size = new System.Drawing.Size( 75, 23 );
        this.buttonSave.TabIndex = 4;
        this.buttonSave.Text = "保存";
        this.buttonSave.UseVisualStyleBackColor = true;
        this.buttonSave.Click += new System.EventHandler( this.buttonSave_Click );
        // 
        // buttonSet
        // 
        this.buttonSet.Image = ImageResources.GetBitmap67();
        this.buttonSet.Location = new System.Drawing.Point( 280, 14 );
        this.buttonSet.Name = "buttonSet";
        this.buttonSet.Size = new System.Drawing.Size( 28, 23 );
        this.buttonSet.TabIndex = 5;
        this.toolTip1.SetToolTip( this.buttonSet, "最終ページを取得して、\r\n\'終了\'にセットします。" );
        this.buttonSet.UseVisualStyleBackColor = true;
        this.buttonSet.Click += new System.EventHandler( this.buttonSet_Click );
        // 
        // PageRangeForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        this.ClientSize = new System.Drawing.Size( 315, 85 );
        this.Controls.Add( this.buttonSet );
        this.Controls.Add( this.buttonSave );
        this.Controls.Add( this.labelFinish );
        this.Controls.Add( this.numFinish );
        this.Controls.Add( this.numStart );
        this.Controls.Add( this.labelStart );
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PageRangeForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "範囲設定";
        ( ( System.ComponentModel.ISupportInitialize )( this.numStart ) ).EndInit();
        ( ( System.ComponentModel.ISupportInitialize )( this.numFinish ) ).EndInit();
        this.ResumeLayout( false );
        this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Label labelStart;
    private System.Windows.Forms.NumericUpDown numStart;
    private System.Windows.Forms.NumericUpDown numFinish;
    private System.Windows.Forms.Label labelFinish;    
    private System.Windows.Forms.Button buttonSave;
    private Button buttonSet;
    private System.ComponentModel.IContainer components;
    private ToolTip toolTip1;
}
