/*
 * Supplies this service's user-visible texts in one of nine languages. CreateTextArray picks a
 * language from the two-letter language and country names of melveLia.pSystemClr.Localize and
 * returns a fourteen-slot string array. TextArray builds that array on first access and keeps it,
 * since nothing resets the cache. Each public property returns one fixed slot, so every language
 * table must list its texts in the English order and match the getters' indices. Unknown languages
 * get English, and a blank language and country get numbered placeholders.
 */
using System;
using System.Diagnostics;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.Service {

	public static class Localize {
		/// <summary>
		/// Cache filled by TextArray on first use; null until then.
		/// </summary>
		static private string[] mTextArray;
		
		/// <summary>
		/// Compares only the language code against each supported code in turn, and the first match
		/// wins. The country code matters only in the final blank check.
		/// </summary>
		static private string[] CreateTextArray() {
		
			String lng    = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
			String cnt    = melveLia.pSystemClr.Localize.TwoLetterCountryName;
			// String concatenation treats null as empty, so lngcnt is never null: with both names
			// null or empty it is empty and the placeholder table is chosen.
			String lngcnt = lng + cnt;
		
			// InvariantCultureIgnoreCase lets "EN" or "En" match as well; a null name matches none
			// of these checks and falls through.
			if (String.Equals(lng, "en", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_en();
			}
		
			if (String.Equals(lng, "de", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_de();
			}
		
			if (String.Equals(lng, "es", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_es();
			}
		
			if (String.Equals(lng, "nl", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_nl();
			}
		
			if (String.Equals(lng, "pl", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_pl();
			}
		
			if (String.Equals(lng, "it", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_it();
			}
		
			if (String.Equals(lng, "fr", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_fr();
			}
		
			if (String.Equals(lng, "pt", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_pt();
			}
		
			if (String.Equals(lng, "ja", StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_ja();
			}
		
			// Reached only when the language is not one of the nine above. For example, language
			// "sv" with country "SE" gives "svSE", which is not empty, so English is used.
			if (String.IsNullOrEmpty(lngcnt)) {
				return CreateTextArray_NULL();
			}
		
			// use default text as fallback...
			return CreateTextArray_en();
		}
		
		/// <summary>
		/// Slot order shared by all tables: 0 decode failure, 1 missing codecs, 2 path not found, 3
		/// seconds unit, 4 frames-per-second unit, 5 error title, 6 lower field first, 7 range
		/// connector word, 8 range, 9 overwrite question, 10 information title, 11 upper field
		/// first, 12 progressive, 13 restart request. A new text must be appended at the same index
		/// in every table and in CreateTextArray_NULL.
		/// </summary>
		static private String[] CreateTextArray_en() {
			return new String[] {
				"Media couldn't decode.\nUnsupported Video/Audio Format.",
				"Required audio/video codec not installed.\nPlease click OK to install the recommended codec package.",
				"No file or folder found.",
				"Sec.",
				"f/s",
				"Error",
				"Lower Field First",
				"to",
				"Range",
				"The file already exists, do you want to overwrite?",
				"Information",
				"Upper Field First",
				"Progressive",
				"Please close and restart the application\nafter the codecs have been installed.",
			};
		}

		/// <summary>
		/// Same fourteen slots as the English table. A missing or shifted entry makes a getter
		/// return the wrong text, or throw IndexOutOfRangeException, for this language only.
		/// </summary>
		static private String[] CreateTextArray_de() {
			return new String[] {
				"Medium konnten nicht decodieren werden.\nVideo/Audio - Format wird nicht unterstützt.",
				"Notwendiger Audio/Video Codec ist nicht installiert.\nBitte OK klicken, um das empfohlene Codec-Paket zu installieren.",
				"Keine Datei oder kein Verzeichnis gefunden.",
				"Sek.",
				"f/s",
				"Fehler",
				"Unteres Halbbild zuerst",
				"bis",
				"Bereich",
				"Die Datei existiert bereits, möchten Sie die Datei ersetzen?",
				"Information",
				"Oberes Halbbild zuerst",
				"Progressiv",
				"Nachdem die Codecs installiert wurden,\nbitte die Anwendung beenden und neustarten.",
			};
		}

		static private String[] CreateTextArray_es() {
			return new String[] {
				"No se pudo decodificar el vídeo.\nFormato de audio/vídeo no compatible.",
				"El códec de audio/vídeo requerido no está instalado.\nPor favor, haga clic en OK para instalar el paquete de códec recomendado.",
				"No se ha encontrado un fichero o un directorio.",
				"Seg.",
				"f/s",
				"Error",
				"Campo inferior primero",
				"a",
				"Rango",
				"¿El archivo ya existe, desea sobrescribirlo?",
				"Información",
				"Campo superior primero",
				"Progresivo",
				"Por favor, cierre y reinicie la aplicación\ndespués de haber instalado los códecs.",
			};
		}

		static private String[] CreateTextArray_nl() {
			return new String[] {
				"Media kon niet decoderen.\nNiet-ondersteunend video/audioformaat.",
				"Vereiste audio/videocodec is niet geïnstalleerd\nKlik op OK om het aanbevolen codecpakket te installeren.",
				"Geen file of geen directory gevonden.",
				"Sec.",		
				"f/s",
				"Fout",
				"Onderste veld eerst",
				"tot",
				"Bereik",
				"Het bestand bestaat al. Wilt u het overschrijven?",
				"Informatie",
				"Bovenste veld eerst",
				"Progressief",
				"Sluit en herstart de applicatie\nna het installeren van de codecs.",
			};
		}

		static private String[] CreateTextArray_pl() {
			return new String[] {
				"Nie udało się rozszyfrować mediów.\nNieobsługiwany format video/audio.",
				"Wymagany kodek audio/video nie jest zainstalowany.\nNaciśnij OK, aby zainstalować wymagany pakiet kodeków.",
				"Nie znaleziono pliku lub folderu.",
				"Sek.",
				"k/s",
				"Błąd",
				"Dolne pole najpierw",
				"do",
				"Zasięg",
				"Plik już istnieje, chcesz go nadpisać?",
				"Informacje",
				"Górne pole najpierw",
				"Progresywnie",
				"Zamknij i uruchom ją ponownie aplikację,\ngdy kodeki zostaną zainstalowane.",
			};
		}

		static private String[] CreateTextArray_it() {
			return new String[] {
				"Il video non può essere decodificato.\nFormato Audio/Video non supportato.",
				"I codec audio/video necessari non sono installati.\nClicca OK per installare il pacchetto di codec raccomandato.",
				"Impossibile trovare file o cartella.",
				"Sec.",
				"f/s",
				"Errore",
				"Campo inferiore prima",
				"a",
				"Gamma",
				"File già esistente, sovrascriverlo?",
				"Informazioni",
				"Campo superiore prima",
				"Progressivo",
				"Chiudere e riavviare l'applicazione\ndopo l'installazione dei codecs.",
			};
		}

		static private String[] CreateTextArray_fr() {
			return new String[] {
				"Média n’a pas pu décoder.\nFormat vidéo/audio non soutenu.",
				"Codec audio/vidéo requis n’est pas installé.\nCliquez sur OK pour installer le codec package recommandé.",
				"Aucun fichier ou répertoire trouvé.",
				"Sec.",
				"i/s",
				"Erreur",
				"Champ inférieur d’abord",
				"à",
				"Zone",
				"Le fichier existe déjà, voulez-vous le réécrire ?",
				"Information",
				"Champ supérieur d’abord",
				"Progressif",
				"Fermez et redémarrez l’application\ndès lors que les codecs ont été installés.",
			};
		}

		static private String[] CreateTextArray_pt() {
			return new String[] {
				"Conteúdo Multimédia não pôde ser descodificado.\nFormato de Vídeo/Áudio não suportado.",
				"O vídeo/áudio codec pretendido não está instalado.\nPor favor clique OK para instalar o codec pack recomendado.",
				"Não se encontrou Ficheiro ou Pasta.",
				"Seg.",
				"f/s",
				"Erro",
				"Campo inferior primeiro",
				"para",
				"Variação",
				"O arquivo já existe, deseja substitui-lo?",
				"Informação",
				"Campo superior primeiro",
				"Progressivo",
				"Por favor, feche e reinicie a aplicação\ndepois de instalar os codecs.",
			};
		}

		static private String[] CreateTextArray_ja() {
			return new String[] {
				"メディアをデコードできませんでした。\nサポートされていないビデオ/オーディオフォーマットです。",
				"必要なオーディオ/ビデオコーデックがインストールされていません。\nOKをクリックし、推奨コーデックパッケージをインストールしてください。",
				"ファイルかフォルダーが見つからない",
				"秒",
				"f/s",
				"エラー",
				"ボトムフィールド優先",
				"～",
				"範囲",
				"すでにファイルが存在しています。上書きしますか？",
				"インフォメーション",
				"トップフィールド優先",
				"プログレッシブ",
				"コーデックのインストール後、\nアプリケーションを閉じ再スタートしてください。",
			};
		}
		
		/// <summary>
		/// Placeholder table for when neither a language nor a country name is available. Each slot
		/// holds its own index between question marks, so slot 5 becomes "?5?" and the text shows
		/// which getter was read.
		/// </summary>
		static private String[] CreateTextArray_NULL() {
			// The size must equal the slot count of the language tables, or the highest getters
			// throw.
			String[] res = new String[14];
			for (int i = 0; i < res.Length; 
				i++) res[i] = String.Format("?{0}?",i);
			return res;
		}

		/// <summary>
		/// Builds the table on the first read and returns the cached array afterwards. The language
		/// is therefore read once, and later changes of the platform language names do not change
		/// the texts.
		/// </summary>
		static private String[] TextArray {
			get {
				if (mTextArray == null) {
					mTextArray = CreateTextArray();
				}
				return mTextArray;
			}
		}

		/// <summary>
		/// Each getter returns the slot at its fixed index in TextArray, and whichever getter is
		/// read first triggers the language selection. DebuggerStepThrough makes the debugger step
		/// over these accessors.
		/// </summary>
		static public String Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA {
			[DebuggerStepThrough]
			get { return TextArray[0]; }
		}

		static public String Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC {
			[DebuggerStepThrough]
			get { return TextArray[1]; }
		}
		
		static public String Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8 {
			[DebuggerStepThrough]
			get { return TextArray[2]; }
		}
		
		static public String Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 {
			[DebuggerStepThrough]
			get { return TextArray[3]; }
		}
				
		static public String Unit_ShortFps_230AB11961204AB98A3C794A47E61755 {
			[DebuggerStepThrough]
			get { return TextArray[4]; }
		}
		
		static public String Title_Error_7866AE3950D24762939DF1163877635E {
			[DebuggerStepThrough]
			get { return TextArray[5]; }
		}

		static public String Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C {
			[DebuggerStepThrough]
			get { return TextArray[6]; }
		}
		
		static public String Status_RangeTo_4428D15E872441BD98C6464393C761F9 {
			[DebuggerStepThrough]
			get { return TextArray[7]; }
		}
		
		static public String Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E {
			[DebuggerStepThrough]
			get { return TextArray[8]; }
		}
		
		static public String Dialog_OverwriteFile_4DD86998496749E0A80E8F0AADFE416E {
			[DebuggerStepThrough]
			get { return TextArray[9]; }
		}
		
		static public String Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 {
			[DebuggerStepThrough]
			get { return TextArray[10]; }
		}
		
		static public String Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85 {
			[DebuggerStepThrough]
			get { return TextArray[11]; }
		}
		
		static public String Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A {
			[DebuggerStepThrough]
			get { return TextArray[12]; }
		}
		
		/// <summary>
		/// Slot 13 is the last one, which is why every table and the placeholder table hold
		/// fourteen entries.
		/// </summary>
		static public String Dialog_RestartApp_A89471E733B9450B86E49B648D4F6FFD {
			[DebuggerStepThrough]
			get { return TextArray[13]; }
		}
	}
}
