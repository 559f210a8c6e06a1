/*
 * Supplies localized UI strings and two controls for media work. Localize picks one fixed string
 * table from the user's language and country on first use and keeps it; every text property reads
 * a set slot of that table. FormTranscodeProgress subscribes to a MediaTranscodeServiceComponent's
 * status and progress events, mirrors the current clip, progress and cancel state, and calls Stop
 * when the user cancels or closes while processing. TCViewControl keeps a text box and a
 * MediaPropertyComponent's timecode in step both ways, using a counter so each side's update does
 * not echo back. Resources lazily loads bitmaps and a byte blob from the embedded resource set.
 */
using melveLia.pSystemClr;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls.Properties;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.IO;


namespace melveLia.MedullaClr.MediaClr.FormControls
{
/// <summary>Localization</summary>

public static class Localize
{

	/// <summary>
	/// Holds the chosen table: null until TextArray first reads it, then reused by every getter.
	/// Nothing resets it, so a later change of the user's language is not picked up.
	/// </summary>
	static string[] mTextArray;

	/// <summary>
	/// Language plus country pairs are tested before language alone, so "zh"+"TW" gives "zhtw" and
	/// the Traditional table, while "zh" with any other country falls to the zhcn branch.
	/// Comparison ignores case, so "ZH"+"tw" matches too. "fr"+"CA" matches no pair and reaches the
	/// "fr" branch. Concatenation turns null parts into empty text, so the placeholder table is
	/// used only when both codes are empty. Any other input, such as "" plus "us", falls back to
	/// English.
	/// </summary>
	static string[] CreateTextArray()
	{
		string language = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
		string country = melveLia.pSystemClr.Localize.TwoLetterCountryName;

		string key = language + country;

		if    		 (string.Equals(key     , "zhcn"		, StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_zhcn ();	 }
		else if (string.Equals(key     , "zhtw"		, StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_zhtw ();	 }
		else if (string.Equals(key     , "kokr"		, StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_kokr ();	 }
		else if (string.Equals(key     , "ptbr"		, StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_ptbr ();	 }
		else if (string.Equals(language, "en"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_en  ();	 }
		else if (string.Equals(language, "de"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_de  ();	 }
		else if (string.Equals(language, "es"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_es  ();	 }
		else if (string.Equals(language, "nl"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_nl  ();	 }
		else if (string.Equals(language, "pl"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_pl  ();	 }
		else if (string.Equals(language, "fr"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_fr  ();	 }
		else if (string.Equals(language, "it"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_it  ();	 }
		else if (string.Equals(language, "pt"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_pt  ();	 }
		else if (string.Equals(language, "ja"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_ja  ();	 }
		else if (string.Equals(language, "zh"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_zhcn ();	 }
		else if (string.Equals(language, "ko"  , StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_kokr ();	 }
		else if (string.IsNullOrEmpty (key)						  													  		  ) { return CreateTextArray_NULL ();	 }

		return CreateTextArray_en ();
	}

	/// <summary>
	/// Every table must list the same 14 entries in the same order as the getters below, which use
	/// indexes 0 to 13. Adding a text means appending to every table, including the placeholder
	/// one. Otherwise a getter reading past the end of a shorter table throws
	/// IndexOutOfRangeException.
	/// </summary>
	static string[] CreateTextArray_en ()
	{
		return new string[] 
		{		
			"f/s" ,
			"Name" ,
			"Add" ,
			"Resolution" ,
			"Video frame could not be read." ,
			"Video" ,
			"Move Down" ,
			"Path" ,
			"Preview Playback" ,
			"Source Path" ,
			"Duration" ,
			"Move Up" ,
			"par" ,
			"Remove" ,
		};
	}

	static string[] CreateTextArray_de ()
	{
		return new string[] 
		{		
			"f/s" ,
			"Name" ,
			"Hinzufügen" ,
			"Auflösung" ,
			"Video-Frame konnte nicht gelesen werden." ,
			"Video" ,
			"nach unten verschieben" ,
			"Pfad" ,
			"Vorschau Wiedergabe" ,
			"Quellpfad" ,
			"Laufzeit" ,
			"nach oben verschieben" ,
			"par" ,
			"Entfernen" ,
		};
	}

	static string[] CreateTextArray_es ()
	{
		return new string[] 
		{		
			"f/s" ,
			"Nombre" ,
			"Añadir" ,
			"Resolución" ,
			"No se pudo leer el fotograma de vídeo." ,
			"Vídeo" ,
			"Mover abajo" ,
			"Ruta" ,
			"Ver reproducción" ,
			"Ruta de origen" ,
			"Duración" ,
			"Mover arriba" ,
			"par" ,
			"Eliminar" ,
		};
	}

	static string[] CreateTextArray_nl ()
	{
		return new string[] 
		{		
			"f/s" ,
			"Naam" ,
			"Toevoegen" ,
			"Resolutie" ,
			"Videoframe kon niet gelezen worden." ,
			"Video" ,
			"Move Down" ,
			"Pad" ,
			"Preview Playback" ,
			"Bronpad" ,
			"Duur" ,
			"Move Up" ,
			"par" ,
			"Verwijderen" ,
		};
	}

	static string[] CreateTextArray_pl ()
	{
		return new string[] 
		{		
			"k/s" ,
			"Nazwa" ,
			"Dodaj" ,
			"Rozdzielczość" ,
			"Nie udało się odczytać kadru video." ,
			"Video" ,
			"Move Down" ,
			"Ścieżka" ,
			"Preview Playback" ,
			"Source Path" ,
			"Czas trwania" ,
			"Move Up" ,
			"par" ,
			"Usuń" ,
		};
	}

	static string[] CreateTextArray_fr ()
	{
		return new string[] 
		{		
			"i/s" ,
			"Nom" ,
			"Ajouter" ,
			"Résolution" ,
			"Impossible de lire l’image vidéo." ,
			"Vidéo" ,
			"Move Down" ,
			"Chemin" ,
			"Preview Playback" ,
			"Chem. source" ,
			"Durée" ,
			"Move Up" ,
			"par",
			"Supprimer" ,
		};
	}

	static string[] CreateTextArray_it ()
	{
		return new string[] 
		{		
			"f/s" ,
			"Nome" ,
			"Aggiungi" ,
			"Risoluzione" ,
			"Il fotogramma video non può essere letto." ,
			"Video" ,
			"Move Down" ,
			"Percorso" ,
			"Preview Playback" ,
			"Percorso sorgente" ,
			"Durata" ,
			"Move Up" ,
			"par" ,
			"Rimuovi" ,
		};
	}

	static string[] CreateTextArray_pt ()
	{
		return new string[] 
		{		
			"f/s" ,
			"Nome" ,
			"Adicionar" ,
			"Resolução" ,
			"O frame de vídeo não pôde ser lido." ,
			"Vídeo" ,
			"Mover para baixo" ,
			"Caminho" ,
			"Ver reprodução" ,
			"Localização de origem" ,
			"Duração" ,
			"Mover para cima" ,
			"par" ,
			"Remover" ,
		};
	}

	static string[] CreateTextArray_ja ()
	{
		return new string[] 
		{		
			"f/s" ,
			"名前" ,
			"追加" ,
			"解像度" ,
			"ビデオフレームを読み込むことができませんでした。" ,
			"ビデオ" ,
			"下へ移動" ,
			"パス" ,
			"プレビュー再生" ,
			"素材パス" ,
			"長さ" ,
			"上へ移動" ,
			"par" ,
			"除去" ,
		};
	}

	static string[] CreateTextArray_zhcn ()
	{
		return new string[] 
		{		
			"帧/秒" ,
			"名称" ,
			"添加" ,
			"分辨率" ,
			"无法读取视频帧。" ,
			"视频" ,
			"Move Down" ,
			"路径" ,
			"Preview Playback" ,
			"Source Path" ,
			"时长" ,
			"Move Up" ,
			"像素宽高比" ,
			"删除" ,
		};
	}

	static string[] CreateTextArray_zhtw ()
	{
		return new string[] 
		{		
			"f/s" ,
			"名稱" ,
			"新增" ,
			"解析度" ,
			"無法讀取視訊畫格。" ,
			"視訊" ,
			"Move Down" ,
			"路徑" ,
			"Preview Playback" ,
			"Source Path" ,
			"時間長度" ,
			"Move Up" ,
			"par" ,
			"移除" ,
		};
	}

	static string[] CreateTextArray_kokr ()
	{
		return new string[] 
		{		
			"f/s" ,
			"이름" ,
			"추가" ,
			"해상도" ,
			"비디오 프레임을 읽을 수 없습니다." ,
			"비디오" ,
			"Move Down" ,
			"경로" ,
			"Preview Playback" ,
			"Source Path" ,
			"기간" ,
			"Move Up" ,
			"par" ,
			"제거" ,
		};
	}

	static string[] CreateTextArray_ptbr ()
	{
		return new string[] 
		{		
			"q/s" ,
			"Nome" ,
			"Adicionar" ,
			"Resolução" ,
			"Não foi possível ler o fotograma do vídeo." ,
			"Vídeo" ,
			"Mover para baixo" ,
			"Localização" ,
			"Ver reprodução" ,
			"Localização de origem" ,
			"Duração" ,
			"Mover para cima" ,
			"par" ,
			"Remover" ,
		};
	}

	/// <summary>
	/// Each placeholder shows its own index, for example "?4?" for slot 4, so an unlabelled UI
	/// shows which slot each control reads.
	/// </summary>
	static string[] CreateTextArray_NULL ()
	{
		return new string[]
		{
			string.Format("?{0}?", 0) ,
			string.Format("?{0}?", 1) ,
			string.Format("?{0}?", 2) ,
			string.Format("?{0}?", 3) ,
			string.Format("?{0}?", 4) ,
			string.Format("?{0}?", 5) ,
			string.Format("?{0}?", 6) ,
			string.Format("?{0}?", 7) ,
			string.Format("?{0}?", 8) ,
			string.Format("?{0}?", 9) ,
			string.Format("?{0}?", 10) ,
			string.Format("?{0}?", 11) ,
			string.Format("?{0}?", 12) ,
			string.Format("?{0}?", 13) ,
		};
	}

	/// <summary>
	/// Builds the table on first read only, so language detection runs once however many texts are
	/// used.
	/// </summary>
	static string[] TextArray
	{
		get
		{
			if (mTextArray == null)
			{
				mTextArray = CreateTextArray ();
			}

			return mTextArray;
		}
	}

	/// <summary>
	/// Like each getter below, this returns a fixed slot of the table; the first access to any of
	/// them triggers the language choice.
	/// </summary>
	public static string Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755
	{
		[DebuggerStepThrough] get { return TextArray [0]; }
    }
	public static string Txt_Status_Name_7422BD323035441BA283237680AD7490
	{
		[DebuggerStepThrough] get { return TextArray [1]; }
    }
	public static string Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4
	{
		[DebuggerStepThrough] get { return TextArray [2]; }
    }
	public static string Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65
	{
		[DebuggerStepThrough] get { return TextArray [3]; }
    }
	public static string Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776
	{
		[DebuggerStepThrough] get { return TextArray [4]; }
    }
	public static string Txt_Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC
	{
		[DebuggerStepThrough] get { return TextArray [5]; }
    }
	public static string Txt_Button_MoveDown_824FC97166964660891CA1E713D2B43D
	{
		[DebuggerStepThrough] get { return TextArray [6]; }
    }
	public static string Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3
	{
		[DebuggerStepThrough] get { return TextArray [7]; }
    }
	public static string Txt_Status_PreviewPlayback_AF486C9C7976476B8361C3E336988867
	{
		[DebuggerStepThrough] get { return TextArray [8]; }
    }
	public static string Txt_Status_SourcePath_34E9B0A06A5847A9A765DDABC0FCEBE9
	{
		[DebuggerStepThrough] get { return TextArray [9]; }
    }
	public static string Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
	{
		[DebuggerStepThrough] get { return TextArray [10]; }
    }
	public static string Txt_Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C
	{
		[DebuggerStepThrough] get { return TextArray [11]; }
    }
	public static string Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A
	{
		[DebuggerStepThrough] get { return TextArray [12]; }
    }
	public static string Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78
	{
		[DebuggerStepThrough] get { return TextArray [13]; }
    }
}

}

namespace melveLia.MedullaClr.MediaClr.FormControls
{

/// <summary>透過 UI 顯示媒體剪輯項目的轉檔工作進度</summary>

public class FormTranscodeProgress : Form, IMediaTranscodeProgressForm, IDisposable
{

	/// <summary>
	/// No code here assigns this, so it stays null and the matching branch in Dispose does nothing.
	/// </summary>
	System.ComponentModel.IContainer components;
	TableLayoutPanel tableLayoutPanel;
	Label fileNameLabel;
	ProgressBar progressBar;
	Button cancelButton;

	/// <summary>
	/// PrvDispose runs first so the form unsubscribes from the service. Later ProgressChanged or
	/// StatusChanged events then no longer call into disposed controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing) { PrvDispose(); }

		if (disposing && (components != null)) { components.Dispose(); }

		base.Dispose(disposing);
	}
		
	/// <summary>
	/// Lays out one column with three rows: the label takes the remaining height, while the bar and
	/// button rows size to content. Setting CancelButton makes Esc click the cancel button. The
	/// caption and button text are fixed English, not drawn from Localize.
	/// </summary>
	void InitializeComponent()
	{
		tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		fileNameLabel = new System.Windows.Forms.Label();
		progressBar = new System.Windows.Forms.ProgressBar();
		cancelButton = new System.Windows.Forms.Button();
		tableLayoutPanel.SuspendLayout();
		this.SuspendLayout();
		// tableLayoutPanel
		tableLayoutPanel.ColumnCount = 1;
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		tableLayoutPanel.Controls.Add(this.fileNameLabel, 0, 0);
		tableLayoutPanel.Controls.Add(this.progressBar, 0, 1);
		tableLayoutPanel.Controls.Add(this.cancelButton, 0, 2);
		tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.Padding = new System.Windows.Forms.Padding(6);
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayoutPanel.Size = new System.Drawing.Size(413, 116);
		tableLayoutPanel.TabIndex = 0;
		// fileNameLabel
		fileNameLabel.AutoEllipsis = true;
		fileNameLabel.AutoSize = true;
		fileNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		fileNameLabel.Location = new System.Drawing.Point(9, 6);
		fileNameLabel.Name = "fileNameLabel";
		fileNameLabel.Size = new System.Drawing.Size(395, 35);
		fileNameLabel.TabIndex = 0;
		fileNameLabel.Text = "FileName";
		fileNameLabel.UseMnemonic = false;
		// progressBar
		progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
		progressBar.Location = new System.Drawing.Point(9, 53);
		progressBar.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
		progressBar.Name = "progressBar";
		progressBar.Size = new System.Drawing.Size(395, 12);
		progressBar.TabIndex = 1;
		// cancelButton
		cancelButton.AutoSize = true;
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
		cancelButton.Location = new System.Drawing.Point(329, 80);
		cancelButton.Name = "cancelButton";
		cancelButton.Padding = new System.Windows.Forms.Padding(12, 2, 12, 2);
		cancelButton.Size = new System.Drawing.Size(75, 27);
		cancelButton.TabIndex = 2;
		cancelButton.Text = "Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += new EventHandler(cancelButton_Click);
		// FormTranscodeProgress

		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(413, 116);
		Controls.Add(tableLayoutPanel);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		Name = "FormTranscodeProgress";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Transcode";
		Load += new EventHandler(FormTranscodeProgress_Load);
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormTranscodeProgress_FormClosing);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}

	public FormTranscodeProgress () : base()
	{
		InitializeComponent ();
	}

	/// <summary>
	/// Assigning null goes through the property setter, which removes both event handlers.
	/// </summary>
	void PrvDispose ()
	{
		MediaTranscodeService = null;
	}	

	/// <summary>
	/// The old service is detached before the new one is attached. The equality check stops a
	/// repeat assignment of the same instance from subscribing twice. Removal with a new delegate
	/// works because delegates compare equal by target and method. The setter does not refresh the
	/// UI; the Load handler and the next StatusChanged do.
	/// </summary>
	[DefaultValue(typeof(MediaTranscodeServiceComponent), "null")]
	[Category("Linking")]
	public MediaTranscodeServiceComponent MediaTranscodeService
	{
		[DebuggerStepThrough]
		get
		{
			return mMediaTranscodeService;
		}
		set
		{
			if (mMediaTranscodeService != value)
			{
				if (mMediaTranscodeService != null)
				{
					mMediaTranscodeService.ProgressChanged -= new EventHandler(mMediaTranscodeService_ProgressChanged);
					mMediaTranscodeService.StatusChanged -= new EventHandler(mMediaTranscodeService_StatusChanged);
				}
				
				mMediaTranscodeService = value;
				
				if (mMediaTranscodeService != null)
				{
					mMediaTranscodeService.ProgressChanged += new EventHandler(mMediaTranscodeService_ProgressChanged);
					mMediaTranscodeService.StatusChanged += new EventHandler(mMediaTranscodeService_StatusChanged);
				}
			}
		}

	}

	MediaTranscodeServiceComponent mMediaTranscodeService;

	/// <summary>
	/// A status change can change the clip, the bar style and whether cancel is allowed, so all
	/// three are refreshed. A progress change only touches the bar.
	/// </summary>
	void mMediaTranscodeService_StatusChanged (object sender, EventArgs e)
	{
		UpdateFileName ();
		UpdateProgressBar ();
		UpdateCancelButton ();
	}

	void mMediaTranscodeService_ProgressChanged (object sender, EventArgs e)
	{
		UpdateProgressBar ();
	}

	/// <summary>
	/// Passing the parent as owner sets Owner, which CenterOnOwner reads during Load. Without an
	/// owner the location is left as is.
	/// </summary>
	public void Show (Form parentForm)
	{
		base.Show (parentForm);
	}

	/// <summary>
	/// A null clip clears the label. Refresh repaints at once, so the name shows before the message
	/// loop runs again.
	/// </summary>
	void UpdateFileName ()
	{
		if (MediaTranscodeService != null)
		{
			if (MediaTranscodeService.CurrentTranscodingTargetClip == null)
			{
				fileNameLabel.Text = "";
			}
			else
			{
				fileNameLabel.Text = MediaTranscodeService.CurrentTranscodingTargetClip.FileName;
			}

			fileNameLabel.Refresh ();
		}
	}

	/// <summary>
	/// While processing, the bar counts in thousandths. The cast truncates, so a ProgressTotal of
	/// 0.2499 gives 249 of 1000. ProgressTotal must stay between 0 and 1, since ProgressBar.Value
	/// throws ArgumentOutOfRangeException outside Minimum to Maximum. In any other status the
	/// marquee animates and Value is not used.
	/// </summary>
	void UpdateProgressBar ()
	{
		if (MediaTranscodeService != null)
		{
			MediaTranscodeServiceComponent.ProcessStatus currentStatus = MediaTranscodeService.CurrentStatus;
			if (currentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing)
			{
				progressBar.Style = ProgressBarStyle.Blocks;
				progressBar.Minimum = 0;
				progressBar.Maximum = 1000;
				progressBar.Value = (int)(MediaTranscodeService.ProgressTotal * progressBar.Maximum);
			}
			else
			{
				progressBar.Style = ProgressBarStyle.Marquee;
			}

			progressBar.Refresh ();
		}
	}

	/// <summary>
	/// Enabled only while processing, matching the click handler, which stops the service only in
	/// that status.
	/// </summary>
	void UpdateCancelButton ()
	{
		if (MediaTranscodeService != null)
		{
			MediaTranscodeServiceComponent.ProcessStatus currentStatus = MediaTranscodeService.CurrentStatus;
			if (currentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing)
			{
				cancelButton.Enabled = true;
			}
			else
			{
				cancelButton.Enabled = false;
			}

			cancelButton.Refresh ();
		}
	}

	/// <summary>
	/// Centers on the owner's bounds in screen coordinates. With the owner at (100,50) sized
	/// 800x600 and this form 400x100, x = 100 + (800-400)/2 = 300 and y = 50 + (600-100)/2 = 300. A
	/// form larger than an owner near the screen edge gives a negative value, which is clamped to
	/// 0. Only the left and top edges are clamped.
	/// </summary>
	void CenterOnOwner ()
	{
		if (Owner != null)
		{
			int x, y;

			x = Owner.Location.X + (Owner.Size.Width - Size.Width) / 2;
			y = Owner.Location.Y + (Owner.Size.Height - Size.Height) / 2;

			if (x < 0) { x = 0; }
			if (y < 0) { y = 0; }

			Location = new Point (x, y);
		}
	}
	
	/// <summary>
	/// Pulls the current state once at load, because assigning the service does not update the
	/// controls.
	/// </summary>
	void FormTranscodeProgress_Load (object sender, EventArgs e)
	{
		CenterOnOwner ();
		UpdateFileName ();
		UpdateProgressBar ();
		UpdateCancelButton ();
	}

	/// <summary>
	/// A close request during processing stops the service and is refused, so the window stays
	/// open. Only a request made once the status has left Processing closes it.
	/// </summary>
	void FormTranscodeProgress_FormClosing (object sender, FormClosingEventArgs e)
	{
		if (MediaTranscodeService != null)
		{
			if (MediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing)
			{
				MediaTranscodeService.Stop ();
				e.Cancel = true;
			}
		}
	}

	/// <summary>
	/// Only asks the service to stop; the window stays open until a later close request.
	/// </summary>
	void cancelButton_Click (object sender, EventArgs e)
	{
		if (MediaTranscodeService != null)
		{
			if (MediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing)
			{
				MediaTranscodeService.Stop ();
			}
		}
	}

	/// <summary>
	/// Goes through Form.Close, so this call also raises FormClosing and is refused while
	/// processing.
	/// </summary>
	void IMediaTranscodeProgressForm.Close ()
	{
		Close ();
	}
}

}

namespace melveLia.MedullaClr.MediaClr.FormControls
{

/// <summary>
/// Shows a media property's timecode as SMPTE text and writes valid edits back to it. The text box
/// is enabled only while the property is present and online.
/// </summary>
public class TCViewControl : UserControl
{

	System.ComponentModel.IContainer components;
	TextBox textBox;

	protected override void Dispose(bool disposing)
	{
		if (disposing) { PrvDispose(); }
		if (disposing && (components != null)) { components.Dispose(); }
		base.Dispose(disposing);
	}

	void InitializeComponent()
	{
		textBox = new TextBox();
		SuspendLayout();
		// textBox
		textBox.BackColor = System.Drawing.Color.LightBlue;
		textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		textBox.Dock = System.Windows.Forms.DockStyle.Fill;
		textBox.Font = new System.Drawing.Font("Courier New", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		textBox.Location = new System.Drawing.Point(0, 0);
		textBox.Name = "textBox";
		textBox.Size = new System.Drawing.Size(160, 23);
		textBox.TabIndex = 0;
		textBox.Text = "00:00:00:00";
		textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		textBox.TextChanged += new EventHandler(textBox_TextChanged);
		// TCViewControl
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		AutoSize = true;
		BackColor = System.Drawing.Color.Transparent;
		Controls.Add(textBox);
		MinimumSize = new System.Drawing.Size(160, 26);
		Name = "TCViewControl";
		Size = new System.Drawing.Size(160, 26);
		ResumeLayout(false);
		PerformLayout();
	}	

	/// <summary>
	/// Starts disabled, since no property is linked yet.
	/// </summary>
	public TCViewControl () : base()
	{
		InitializeComponent ();
		textBox.Enabled = false;
	}

	void PrvDispose ()
	{
		MediaProperty = null;
	}

	/// <summary>
	/// Unlike the progress form, this setter refreshes the text box on every change, including when
	/// it is set to null.
	/// </summary>
	[Category("Linking")]
	public MediaPropertyComponent MediaProperty
	{
		[DebuggerStepThrough]
		get
		{
			return mMediaProperty;
		}

		set
		{
			if (mMediaProperty != value)
			{
				if (mMediaProperty != null)
				{
					mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_MediaTimeCodeChanged);
					mMediaProperty.FrameRateChanged -= new EventHandler(mMediaProperty_FrameRateChanged);
				}

				mMediaProperty = value;

				if (mMediaProperty != null)
				{
					mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_MediaTimeCodeChanged);
					mMediaProperty.FrameRateChanged += new EventHandler(mMediaProperty_FrameRateChanged);
				}

				UpdateTextBox ();
			}
		}
	}

	MediaPropertyComponent mMediaProperty;

	void mMediaProperty_FrameRateChanged (object sender, EventArgs e)
	{
		UpdateTextBox ();
	}

	void mMediaProperty_MediaTimeCodeChanged (object sender, EventArgs e)
	{
		UpdateTextBox ();
	}

	/// <summary>
	/// Assigning textBox.Text raises TextChanged synchronously. Without the counter, that handler
	/// would parse the text and write it back to MediaTimeCode. With no property, or one that is
	/// offline, the box shows the text for TimeCode.From(0, 1, 1) and is disabled.
	/// </summary>
	void UpdateTextBox ()
	{
		if (DisableNotifyCount == 0)
		{
			DisableNotifyCount++;
			
			if (MediaProperty == null || !MediaProperty.Online)
			{
				textBox.Text = MedullaMedia.SmpteTimeCodeTextFrom (TimeCode.From (0, 1, 1));
				textBox.Enabled = false;
			}
			else
			{
				textBox.Text = MedullaMedia.SmpteTimeCodeTextFrom (MediaProperty.MediaTimeCode);
				textBox.Enabled = true;
			}

			DisableNotifyCount--;
		}
	}

	/// <summary>
	/// Zero means neither direction is updating. Each handler raises it to 1 while it runs, which
	/// makes the other handler skip its work.
	/// </summary>
	int DisableNotifyCount;

	/// <summary>
	/// Parses with the property's frame rate. Text that does not parse, such as a half-typed value,
	/// changes nothing and stays in the box as typed. If setting MediaTimeCode raises
	/// MediaTimeChanged synchronously, the counter makes UpdateTextBox skip, so the box is not
	/// reformatted while the user types.
	/// </summary>
	void textBox_TextChanged (object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0)
		{
			DisableNotifyCount++;
			
			TimeCode tcMediaTime;

			if (MediaProperty != null && MediaProperty.Online && MedullaMedia.TryParseSmpteTimeCode (out tcMediaTime, textBox.Text, MediaProperty.FrameRate))
			{
				MediaProperty.MediaTimeCode = tcMediaTime;
			}

			DisableNotifyCount--;
		}
	}
}

}

namespace melveLia.MedullaClr.MediaClr.FormControls.Properties
{

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal class Resources {
	/// <summary>
	/// Created on first use with the base name of the embedded resources, then reused by every
	/// resource getter.
	/// </summary>
	private static global::System.Resources.ResourceManager resourceMan;
	/// <summary>
	/// Null unless Culture is set; a null culture makes ResourceManager look up resources for the
	/// current UI culture.
	/// </summary>
	private static global::System.Globalization.CultureInfo resourceCulture;
	internal Resources() {
	}
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal static global::System.Resources.ResourceManager ResourceManager {
		get {
			if (object.ReferenceEquals(resourceMan, null)) {
				global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("melveLia.MedullaClr.MediaClr.FormControls.Properties.Resources", typeof(Resources).Assembly);
				resourceMan = temp;
			}
			return resourceMan;
		}
	}
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal static global::System.Globalization.CultureInfo Culture {
		get {
			return resourceCulture;
		}
		set {
			resourceCulture = value;
		}
	}
	/// <summary>
	/// The cast throws InvalidCastException if the stored object is not a Bitmap, and a missing
	/// name yields null.
	/// </summary>
	internal static System.Drawing.Bitmap add16 {
		get {
			object obj = ResourceManager.GetObject("add16", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
	}
	internal static System.Drawing.Bitmap arrow_down16 {
		get {
			object obj = ResourceManager.GetObject("arrow_down16", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
	}
	internal static System.Drawing.Bitmap arrow_up16 {
		get {
			object obj = ResourceManager.GetObject("arrow_up16", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
	}
	/// <summary>
	/// Returned as raw bytes rather than as a Cursor object; callers must build whatever they need
	/// from them.
	/// </summary>
	internal static byte[] BlankCursor {
		get {
			object obj = ResourceManager.GetObject("BlankCursor", resourceCulture);
			return ((byte[])(obj));
		}
	}
	internal static System.Drawing.Bitmap delete16 {
		get {
			object obj = ResourceManager.GetObject("delete16", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
	}
}

}
