/*
 * Supplies the program's user-interface text in one of several languages through read-only static
 * properties, each tied to one fixed slot of a 102-entry string table. The first read of any
 * property goes through TextArray, which calls CreateTextArray once. That method reads the
 * two-letter language and country codes, picks one builder, and the builder fills a fresh array.
 * The array is kept in mTextArray, the only shared state, and every later read indexes that same
 * array. Callers need no setup call, but the language is fixed by the codes seen at that first
 * read.
 */
namespace MercalliProfApplication {
  /// <summary>
  /// The class is static and not partial, so there is one mTextArray for the whole program and only
  /// the members below can touch it. Every public member is a getter that returns a string; the
  /// only state change any of them causes is the first-use fill of the cache through TextArray.
  /// </summary>
  public static class Localize {
    /// <summary>
    /// Cache for the chosen table. It is null until TextArray is first read and is only assigned
    /// while still null, so the language stays the same for the rest of the run even if the culture
    /// codes change later.
    /// </summary>
    private static string[] mTextArray;
    /// <summary>
    /// Picks one table from the language and country read from melveLia.pSystemClr.Localize. Tests
    /// run top to bottom and the first match wins, so order is part of the rule. The four
    /// language-plus-country pairs come first. Then come the plain language codes. Then the
    /// placeholder table when nothing at all is known, and English for every other case. Each call
    /// builds and returns a new array. Only TextArray stores it.
    /// </summary>
    private static string[] CreateTextArray() {
      // Read fresh on every call and not stored anywhere apart from the table it selects. If it is
      // null or empty, the static string.Equals calls below return false instead of throwing, so
      // control falls through to the empty check near the end.
      string twoLetterLanguageName = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
      // The country code is used only by the four pair tests and by the empty check. Every
      // single-language branch below decides on the language code alone.
      string twoLetterCountryName = melveLia.pSystemClr.Localize.TwoLetterCountryName;
      // Plain concatenation, so a null part adds nothing: null plus null gives an empty string,
      // and "zh" plus "TW" gives "zhTW". A language with an empty country, such as "zh" plus "",
      // gives just "zh", which matches no pair test and moves on to the single-language tests.
      string languageAndCountry = twoLetterLanguageName + twoLetterCountryName;
      // InvariantCultureIgnoreCase ignores letter case under fixed invariant rules. So "ZHCN",
      // "zhCN" and "zhcn" all select the simplified Chinese table, and the result does not depend
      // on whichever culture is current when this runs.
      if (string.Equals(languageAndCountry, "zhcn", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhcn();
      // The traditional Chinese table can only be reached through this exact pair. A "zh" language
      // with any other country, or with none, falls through to the simplified table further down.
      if (string.Equals(languageAndCountry, "zhtw", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhtw();
      // Korean pair. A "ko" language with another country or an empty one still reaches the same
      // Korean table later through the plain "ko" test, so this line only decides the common case
      // early.
      if (string.Equals(languageAndCountry, "kokr", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_kokr();
      // This test has to come before the plain "pt" test below. Example: "pt" plus "BR" gives
      // "ptBR", which equals "ptbr" ignoring case, so the Brazilian table is returned here. If the
      // "pt" test ran first, the same input would match it and get the European Portuguese table.
      if (string.Equals(languageAndCountry, "ptbr", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_ptbr();
      // Any English variant lands here whatever the country, e.g. "en" plus "GB" or "en" plus ""
      // both return English. English is also the final fallback, so the result for "en" would be
      // the same without this line; it only returns earlier.
      if (string.Equals(twoLetterLanguageName, "en", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_en();
      // From here on the tests look at the language only, so regional variants share one table.
      // For example, "de" with "AT", "CH" or "DE" all return the German strings.
      if (string.Equals(twoLetterLanguageName, "de", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_de();
      // Spanish for every country, e.g. "es" plus "MX" and "es" plus "ES" both return the same
      // table; there is no Spanish pair test.
      if (string.Equals(twoLetterLanguageName, "es", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_es();
      // Dutch has no pair test either, so "nl" plus "BE" gets the same table as "nl" plus "NL".
      if (string.Equals(twoLetterLanguageName, "nl", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_nl();
      if (string.Equals(twoLetterLanguageName, "pl", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_pl();
      // French for every country, e.g. "fr" plus "CA" and "fr" plus "FR" both return the French
      // table.
      if (string.Equals(twoLetterLanguageName, "fr", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_fr();
      if (string.Equals(twoLetterLanguageName, "it", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_it();
      // Reached for Portuguese with any country other than BR, such as "pt" plus "PT" or "pt" with
      // an empty country, because "ptBR" has already returned at the pair test above.
      if (string.Equals(twoLetterLanguageName, "pt", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_pt();
      // Japanese has no pair test; any "ja" language returns this table regardless of the country
      // code.
      if (string.Equals(twoLetterLanguageName, "ja", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_ja();
      // Chinese with a country other than CN or TW misses both pair tests and is given the
      // simplified Chinese table here. Example: "zh" plus "SG" gives "zhSG", which matches neither
      // "zhcn" nor "zhtw", so this test returns the simplified table.
      if (string.Equals(twoLetterLanguageName, "zh", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhcn();
      if (string.Equals(twoLetterLanguageName, "zh", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhtw();
      // Korean with a country other than KR, or with none, is given the same table as the "ko"
      // plus "KR" pair.
      if (string.Equals(twoLetterLanguageName, "ko", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_kokr();
      if (string.Equals(twoLetterLanguageName, "pt", System.StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_ptbr();
      // True only when both codes are null or empty, because any non-empty part makes the joined
      // string non-empty. A country without a language, e.g. "" plus "US", gives "US", skips this
      // test and ends with English.
      if (string.IsNullOrEmpty(languageAndCountry)) return CreateTextArray_NULL();
      // Every language not tested above ends here, e.g. "ru" plus "RU" or "sv" plus "SE", so
      // English is the catch-all for any code the tests do not name.
      return CreateTextArray_en();
    }
    /// <summary>
    /// Reference table, returned for "en" and for every code no other test matches. The getters
    /// read fixed slot numbers, so a string moved to another index in this or any other table
    /// appears under a different getter without any error.
    /// </summary>
    private static string[] CreateTextArray_en() {
      // The length 102 must equal the highest getter index plus one, and it must be the same in
      // every table. A shorter array makes the last getters throw IndexOutOfRangeException. A
      // slot left unassigned in a table of 102 is returned as null.
      string[] result = new string[102];
      // Slot 0 contains \r\n, a Windows line break, so the text is shown on two lines. Each table
      // in this file also splits slot 0 into two lines with the same break.
      result[ 0] = "Required audio/video codec not installed.\r\nPlease click OK to install the recommended codec package.";
      result[ 1] = "Open Media-Bin";
      result[ 2] = "Version History";
      result[ 3] = "Start";
      result[ 4] = "Media Encoder Settings";
      // Slot 5 is also a two-line text; the break separates the drop hint from the click hint, so
      // a single-line control would show only part of it.
      result[ 5] = "Drop Media into the black area or\r\nclick here to open Media";
      result[ 6] = "Cancel";
      result[ 7] = "Compare View";
      // Slot 8 says a fresh analysis is needed, while slot 49 says analysis must come first. They
      // are separate sentences read by separate getters and are not interchangeable.
      result[ 8] = "The chosen stabilization-options require a re-analysis of the video.";
      result[ 9] = "Sec.";
      result[ 10] = "Timeline";
      result[ 11] = "OK";
      result[ 12] = "File(s)";
      result[ 13] = "Clear";
      // Slot 14 is a short frame-rate unit, and its spelling varies by table: "i/s" in French,
      // "k/s" in Polish, "q/s" in Brazilian Portuguese. Code that compares or parses this text
      // would only work for some languages.
      result[ 14] = "f/s";
      result[ 15] = "larger file size";
      result[ 16] = "Analyze Video";
      result[ 17] = "Clear Media-Bin";
      result[ 18] = "View Source";
      result[ 19] = "Download Installer";
      result[ 20] = "Vertical Compare";
      result[ 21] = "Select folder";
      result[ 22] = "Rotate 90° CCW";
      // Slot 23 is read by Title_Amatures_…; the English text here is "Dashboard", so the slot
      // number, not the getter's name, decides what is shown.
      result[ 23] = "Dashboard";
      result[ 24] = "compute-intensive";
      result[ 25] = "Open project";
      // Slot 26 is another two-line message: the failure notice, then a line break, then the
      // support hint.
      result[ 26] = "Export failed.\r\nPlease contact customer support for more help.";
      result[ 27] = "Error";
      result[ 28] = "Lower Field First";
      result[ 29] = "File";
      result[ 30] = "Export all selected Media of Media-bin into one file.";
      result[ 31] = "Image";
      result[ 32] = "Setup";
      result[ 33] = "Export All Selected Media-Bin Items";
      result[ 34] = "Analyze All Selected Media-Bin Items";
      result[ 35] = "Noise reduction";
      result[ 36] = "Horizontal Compare";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "Stop";
      // Slot 39 is a lone connector word, kept apart from slot 42 so each language supplies its
      // own, e.g. "bis" in German, "à" in French, "～" in Japanese and "-" in Korean.
      result[ 39] = "to";
      result[ 40] = "No Video loaded";
      result[ 41] = "Camera";
      result[ 42] = "Range";
      result[ 43] = "All";
      result[ 44] = "Selected File(s)";
      result[ 45] = "Video";
      result[ 46] = "Output Media-Bin";
      result[ 47] = "High";
      result[ 48] = "Quality";
      result[ 49] = "For performing the video stabilization the video must be analyzed first.";
      result[ 50] = "View corresponding chart.";
      result[ 51] = "Select file";
      result[ 52] = "Medium";
      result[ 53] = "Save project";
      result[ 54] = "Save Media-Bin";
      result[ 55] = "Low";
      result[ 56] = "Files";
      result[ 57] = "Analyze All Media";
      result[ 58] = "Media Bin";
      result[ 59] = "Help";
      result[ 60] = "Tutorial";
      result[ 61] = "Top";
      result[ 62] = "Information";
      result[ 63] = "Click here to analyze the video";
      result[ 64] = "Upper Field First";
      // Slots 28, 64 and 65 are the three scan-order labels. They are not next to each other in
      // the table, so their order here says nothing about how they are listed on screen.
      result[ 65] = "Progressive";
      result[ 66] = "recommended";
      result[ 67] = "View Mode";
      // Slot 68 is three paragraphs separated by \r\n\r\n, which leaves an empty line between
      // paragraphs. The literal double quotes around GPU and CPU are escaped as \" inside the C#
      // string.
      result[ 68] = "The hardware acceleration (\"GPU\") of your graphics card is not available.\r\n\r\nIf the GPU is available, renderings can be performed more rapidly and therefore in considerably more detail. However, since the GPU is not available, calculations are slower, but are also mainly carried out less precise by the main processor (\"CPU\") of your computer.\r\n\r\nThe program can therefore be used by only using the CPU, but results are slower and somewhat limited in quality in the calculation.";
      result[ 69] = "Open";
      result[ 70] = "Export deactivated";
      result[ 71] = "Combine Videos";
      result[ 72] = "Edit";
      result[ 73] = "smaller file size";
      result[ 74] = "Export Media";
      // Slot 75 is the short label for the file-date option. Slot 37 is the longer sentence about
      // the same option, and the two are read by different getters.
      result[ 75] = "Keep file date";
      result[ 76] = "Duration";
      result[ 77] = "Bottom";
      // Slot 78 has the same English text as slot 45, but they remain separate slots read by
      // different getters, so any language can word them differently, as the Spanish table does
      // with "Vídeo" in both while other tables may not.
      result[ 78] = "Video";
      result[ 79] = "Project";
      result[ 80] = "Dynamic Scaling";
      result[ 81] = "Sharpness";
      result[ 82] = "Import Media files";
      result[ 83] = "View Result";
      result[ 84] = "Save";
      result[ 85] = "Media file";
      result[ 86] = "Update available";
      result[ 87] = "Import Media";
      result[ 88] = "Export";
      result[ 89] = "Start export";
      result[ 90] = "Export stabilized Media";
      result[ 91] = "Render the preview and play back using the external player";
      result[ 92] = "Pan Shot Smoothing";
      // Slot 93 stays "par" in most tables, while the simplified Chinese table writes out a full
      // phrase here instead.
      result[ 93] = "par";
      result[ 94] = "Rotate 90° CW";
      result[ 95] = "Settings";
      result[ 96] = "Modified";
      result[ 97] = "Additional Correction";
      result[ 98] = "Left";
      result[ 99] = "Export Files into another Directory";
      result[100] = "Exporting Cancel";
      // Slot 101 is the last slot; with index 101 as the highest, the array length of 102 fits
      // exactly.
      result[101] = "Right";
      return result;
    }
    /// <summary>
    /// German table, returned for any "de" language whatever the country. Slot i here has to carry
    /// the German counterpart of English slot i, because the getters read the same index from
    /// whichever table was chosen.
    /// </summary>
    private static string[] CreateTextArray_de() {
      string[] result = new string[102];
      result[ 0] = "Notwendiger Audio/Video Codec ist nicht installiert.\r\nBitte OK klicken, um das empfohlene Codec-Paket zu installieren.";
      result[ 1] = "Medienablage öffnen";
      result[ 2] = "Versionsgeschichte";
      result[ 3] = "Start";
      result[ 4] = "Media Encoder-Einstellungen";
      result[ 5] = "Medien im schwarzen Bereich ablegen oder\r\nhier Klicken, um Medien zu öffnen";
      result[ 6] = "Abbrechen";
      result[ 7] = "Vergleichsansicht";
      result[ 8] = "Die ausgewählten Stabilisierungs-Optionen erfordern eine erneute Analyse des Videos.";
      result[ 9] = "Sek.";
      result[ 10] = "Zeitleiste";
      result[ 11] = "Ok";
      result[ 12] = "Datei(en)";
      result[ 13] = "Löschen";
      result[ 14] = "f/s";
      result[ 15] = "größere Dateigröße";
      result[ 16] = "Video analysieren";
      result[ 17] = "Medienablage leeren";
      result[ 18] = "Original anzeigen";
      result[ 19] = "Installationsprogramm herunterladen";
      result[ 20] = "Vertikal vergleichen";
      result[ 21] = "Ordner wählen";
      // The rotation texts at slots 22 and 94 are written as full phrases here and are much longer
      // than the English "Rotate 90° CCW", so a control sized for English may cut them off.
      result[ 22] = "Rotation um 90° gegen den Uhrzeigersinn";
      result[ 23] = "Armaturen";
      result[ 24] = "rechenintensiv";
      result[ 25] = "Projekt öffnen";
      result[ 26] = "Export fehlgeschlagen.\r\nBitte wenden sie sich an den Support.";
      result[ 27] = "Fehler";
      result[ 28] = "Unteres Halbbild zuerst";
      result[ 29] = "Datei";
      result[ 30] = "Alle ausgewählten Medien der Medienablage in eine Datei exportieren.";
      result[ 31] = "Grafik";
      result[ 32] = "Einrichten";
      result[ 33] = "Alle gewählten Einträge der Medienablage exportieren.";
      result[ 34] = "Alle gewählten Einträge der Medienablage analysieren.";
      result[ 35] = "Rauschunterdrückung";
      result[ 36] = "Horizontal vergleichen";
      result[ 37] = "Der Zeitstempel des Originalvideos wird auch für das neuen Video verwendet.";
      result[ 38] = "Stopp";
      result[ 39] = "bis";
      result[ 40] = "Kein Video geladen";
      result[ 41] = "Kamera";
      result[ 42] = "Bereich";
      result[ 43] = "Alle";
      result[ 44] = "Ausgewählte Datei(en)";
      result[ 45] = "Video";
      result[ 46] = "Ausgabe Medienablage";
      result[ 47] = "Hoch";
      result[ 48] = "Qualität";
      result[ 49] = "Zur Durchführung der Video-Stabilisierung muss das Video zuerst analysiert werden.";
      result[ 50] = "Entsprechendes Diagramm anzeigen.";
      result[ 51] = "Datei wählen";
      result[ 52] = "Mittel";
      result[ 53] = "Projekt sichern";
      result[ 54] = "Medienablage speichern";
      result[ 55] = "Niedrig";
      result[ 56] = "Dateien";
      result[ 57] = "Alle Medien analysieren";
      result[ 58] = "Medienablage";
      result[ 59] = "Hilfe";
      result[ 60] = "Anleitung";
      result[ 61] = "Oben";
      result[ 62] = "Information";
      result[ 63] = "Klicken Sie hier, um das Video zu analysieren";
      result[ 64] = "Oberes Halbbild zuerst";
      result[ 65] = "Progressiv";
      result[ 66] = "empfohlen";
      result[ 67] = "Ansicht";
      // The German slot 68 keeps the same layout as the English one: three paragraphs, each pair
      // separated by \r\n\r\n.
      result[ 68] = "Die Hardwarebeschleunigung (\"GPU\") Ihrer Grafikkarte steht nicht zur Verfügung.\r\n\r\nSteht die GPU zur Verfügung können Berechnungen schneller und somit deutlich detaillierter durchgeführt werden. Da die GPU aber nicht vorhanden ist, werden Berechnungen langsamer, aber vor allem auch weniger präzise mit dem Hauptprozessor (\"CPU\") Ihres Rechners durchgeführt.\r\n\r\nSomit kann mit alleiniger Nutzung der CPU das Programm zwar anwendet werden, aber die Ergebnisse sind in der Berechnung langsamer und in der Qualität etwas eingeschränkt.";
      result[ 69] = "Öffnen";
      result[ 70] = "Export deaktiviert";
      result[ 71] = "Videos zusammenfassen";
      result[ 72] = "Bearbeiten";
      result[ 73] = "kleinere Dateigröße";
      result[ 74] = "Medium exportieren";
      result[ 75] = "Dateidatum erhalten";
      result[ 76] = "Laufzeit";
      result[ 77] = "Unten";
      result[ 78] = "Video";
      result[ 79] = "Projekt";
      result[ 80] = "Dynamische Skalierung";
      result[ 81] = "Schärfe";
      result[ 82] = "Mediendateien importieren";
      result[ 83] = "Ergebnis anzeigen";
      result[ 84] = "Speichern";
      result[ 85] = "Mediendatei";
      result[ 86] = "Update verfügbar";
      result[ 87] = "Medium importieren";
      result[ 88] = "Export";
      result[ 89] = "Export starten";
      result[ 90] = "Stabilisiertes Medium exportieren";
      result[ 91] = "Vorschau berechnen und in einem externen Player wiedergeben";
      result[ 92] = "Kameraschwenk glätten";
      result[ 93] = "par";
      result[ 94] = "Rotation um 90° im Uhrzeigersinn";
      result[ 95] = "Einstellungen";
      result[ 96] = "Verändert";
      result[ 97] = "Erweiterte Korrekturen";
      result[ 98] = "Links";
      result[ 99] = "Dateien in ein anders Verzeichnis exportieren";
      result[100] = "Exportierung abbrechen";
      result[101] = "Rechts";
      return result;
    }
    /// <summary>
    /// Spanish table, returned for any "es" language whatever the country.
    /// </summary>
    private static string[] CreateTextArray_es() {
      string[] result = new string[102];
      result[ 0] = "El códec de audio/vídeo requerido no está instalado.\r\nPor favor, haga clic en OK para instalar el paquete de códec recomendado.";
      result[ 1] = "Abrir biblioteca";
      result[ 2] = "Historial de versiones";
      result[ 3] = "Iniciar";
      result[ 4] = "Configuración Media Encoder";
      // Slot 5 keeps its line break in Spanish too, placed between the drag hint and the click
      // hint.
      result[ 5] = "Arrastre el archivo hasta el área negra o\r\nhaga clic aquí para abrirlo";
      result[ 6] = "Cancelar";
      result[ 7] = "Vista de comparación";
      result[ 8] = "Las opciones de estabilización seleccionadas requieren un nuevo análisis del vídeo.";
      result[ 9] = "Seg.";
      result[ 10] = "Línea de tiempo";
      result[ 11] = "Ok";
      result[ 12] = "Archivo(s)";
      result[ 13] = "Limpiar";
      result[ 14] = "f/s";
      result[ 15] = "tamaño de archivo mayor";
      result[ 16] = "Analizar vídeo";
      result[ 17] = "Vaciar la biblioteca";
      result[ 18] = "Visualizar video original";
      result[ 19] = "Actualizar nueva versión";
      result[ 20] = "Comparación vertical";
      result[ 21] = "Seleccionar carpeta";
      result[ 22] = "Girar 90º a la izquierda";
      result[ 23] = "Panel";
      result[ 24] = "consumo intenso de los recursos informáticos";
      result[ 25] = "Abrir proyecto";
      result[ 26] = "Error en la exportación.\r\nPor favor, póngase en contacto con el soporte técnico para obtener ayuda.";
      result[ 27] = "Error";
      result[ 28] = "Campo inferior primero";
      result[ 29] = "Archivo";
      result[ 30] = "Exportar archivos seleccionados de la biblioteca en un archivo.";
      result[ 31] = "Imagen";
      result[ 32] = "Configuración";
      result[ 33] = "Exportar los elementos seleccionados de la biblioteca.";
      result[ 34] = "Analizar todos los archivos seleccionados de la biblioteca";
      result[ 35] = "Reducir ruido";
      result[ 36] = "Comparación horizontal";
      result[ 37] = "La marca de hora del vídeo original también se ha usado para el nuevo vídeo.";
      result[ 38] = "Stop";
      result[ 39] = "a";
      result[ 40] = "No hay videos cargados";
      result[ 41] = "Cámara";
      result[ 42] = "Intervalo";
      result[ 43] = "Todo";
      result[ 44] = "Archivo(s) seleccionado(s)";
      result[ 45] = "Vídeo";
      result[ 46] = "Carpeta de salida";
      result[ 47] = "Alta";
      result[ 48] = "Calidad";
      result[ 49] = "Para realizar la estabilización de video, primero se tiene que analizar el video.";
      result[ 50] = "Ver tabla correspondiente";
      result[ 51] = "Seleccionar fichero";
      result[ 52] = "Media";
      result[ 53] = "Guardar proyecto";
      result[ 54] = "Guardar en la biblioteca";
      result[ 55] = "Baja";
      result[ 56] = "Archivos";
      result[ 57] = "Analizar todos los archivos";
      result[ 58] = "Biblioteca";
      result[ 59] = "Ayuda";
      result[ 60] = "Tutorial";
      result[ 61] = "Arriba";
      result[ 62] = "Información";
      result[ 63] = "Haga clic aquí para analizar el vídeo";
      result[ 64] = "Campo superior primero";
      result[ 65] = "Progresivo";
      result[ 66] = "recomendado";
      result[ 67] = "Modo de visualización";
      result[ 68] = "La aceleración de hardware (\"GPU\") de la tarjeta gráfica no está disponible.\r\n\r\nSi GPU está disponible, los procesamientos se pueden realizar con mayor rapidez y, en consecuencia, con mucho más detalle. Sin embargo, como GPU no está disponible, los cálculos son más lentos, pero también se llevan a cabo con menor precisión por parte del procesador principal (\"CPU\") del equipo.\r\n\r\nPor tanto, el programa puede usarse utilizando únicamente la CPU, pero los resultados son más lentos y presentan una calidad en los cálculos algo limitada.";
      result[ 69] = "Abrir";
      result[ 70] = "Exportación desactivada";
      result[ 71] = "Combinar videos";
      result[ 72] = "Editar";
      result[ 73] = "tamaño de archivo menor";
      result[ 74] = "Exportar archivo";
      result[ 75] = "Conservar fecha de archivo";
      result[ 76] = "Duración";
      result[ 77] = "Final";
      result[ 78] = "Vídeo";
      result[ 79] = "Proyecto";
      result[ 80] = "Escala dinámica";
      result[ 81] = "Nitidez";
      result[ 82] = "Importar archivos";
      result[ 83] = "Visualizar resultado";
      result[ 84] = "Guardar";
      result[ 85] = "Archivo multimedia";
      result[ 86] = "Actualización disponible";
      result[ 87] = "Importar archivo";
      result[ 88] = "Exportar";
      result[ 89] = "Iniciar exportación";
      result[ 90] = "Exportar archivos estabilizados";
      result[ 91] = "Procesar la vista previa y reproducir mediante el reproductor externo";
      result[ 92] = "Suavizar panorámica";
      result[ 93] = "par";
      result[ 94] = "Girar 90º a la derecha";
      result[ 95] = "Ajustes";
      result[ 96] = "Modificado";
      result[ 97] = "Corrección adicional";
      result[ 98] = "Izquierda";
      result[ 99] = "Exportar archivos a otro directorio";
      result[100] = "Cancelar exportación";
      result[101] = "Derecha";
      return result;
    }
    /// <summary>
    /// Dutch table, reached only by the plain "nl" test, so every Dutch-speaking country shares it.
    /// </summary>
    private static string[] CreateTextArray_nl() {
      string[] result = new string[102];
      result[ 0] = "Vereiste audio/videocodec is niet geïnstalleerd\r\nKlik op OK om het aanbevolen codecpakket te installeren.";
      result[ 1] = "Mediaopslag openen";
      result[ 2] = "Versielogboek";
      result[ 3] = "Starten";
      result[ 4] = "Coderingsinstellingen media";
      result[ 5] = "Plaats de media in het zwarte gebied of\r\nklik hier om de Media te openen";
      result[ 6] = "Afbreken";
      result[ 7] = "Weergave vergelijken";
      result[ 8] = "De gekozen stabilisatie-opties vereisen een nieuwe analyse van de video.";
      result[ 9] = "Sec.";
      result[ 10] = "Tijdlijn";
      result[ 11] = "Ok";
      result[ 12] = "Bestand(en)";
      result[ 13] = "Wissen";
      result[ 14] = "f/s";
      result[ 15] = "grotere bestandsgrootte";
      result[ 16] = "Video analyseren";
      result[ 17] = "Mediaopslag legen";
      result[ 18] = "Bron weergeven";
      result[ 19] = "Installer downloaden";
      result[ 20] = "Verticaal vergelijken";
      result[ 21] = "Map selecteren";
      result[ 22] = "Draai 90° LD";
      result[ 23] = "Armaturen";
      result[ 24] = "rekenintensief";
      result[ 25] = "Project openen";
      result[ 26] = "Export mislukt.\r\nNeem contact op met de klantenservice voor meer hulp.";
      result[ 27] = "Fout";
      result[ 28] = "Onderste veld eerst";
      result[ 29] = "Bestand";
      result[ 30] = "Exporteer alle geselecteerde media van mediamap naar één bestand.";
      result[ 31] = "Grafiek";
      result[ 32] = "Installatie";
      result[ 33] = "Alle geselecteerde items van de mediaopslag exporteren.";
      result[ 34] = "Alle geselecteerde items van mediamap analyseren";
      result[ 35] = "Ruisonderdrukking";
      result[ 36] = "Horizontale vergelijking";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "Stoppen";
      result[ 39] = "tot";
      result[ 40] = "Geen video geladen";
      result[ 41] = "Camera";
      result[ 42] = "Bereik";
      result[ 43] = "alle";
      result[ 44] = "Geselecteerd(e) bestand(en)";
      result[ 45] = "Video";
      result[ 46] = "Uitvoer mediaopslag";
      result[ 47] = "Hoog";
      result[ 48] = "Kwaliteit";
      result[ 49] = "Voor het uitvoeren van de videostabilisatie, moet de video eerst geanalyseerd worden.";
      result[ 50] = "Bekijk overeenkomstige tabel";
      result[ 51] = "File selecteren";
      result[ 52] = "Midden";
      result[ 53] = "Project opslaan";
      result[ 54] = "Mediaopslag opslaan";
      result[ 55] = "Laag";
      result[ 56] = "Files";
      result[ 57] = "Alle media analyseren";
      result[ 58] = "Mediaopslag";
      result[ 59] = "Help";
      result[ 60] = "Handleiding";
      result[ 61] = "Boven";
      result[ 62] = "Informatie";
      result[ 63] = "Klik hier om de video te analyseren";
      result[ 64] = "Bovenste veld eerst";
      result[ 65] = "Progressief";
      result[ 66] = "aanbevolen";
      result[ 67] = "Weergavemodus";
      result[ 68] = "De hardwareversnelling (\"GPU\") van uw grafische kaart is niet beschikbaar.\r\n\r\nWanneer GPU beschikbaar is, kan de weergave sneller en daarmee gedetailleerde worden uitgevoerd. Omdat GPU niet beschikbaar is, worden berekeningen langzamer en minder precies door de hoofdprocessor (\"CPU\") van uw computer uitgevoerd.\r\n\r\nHet programma kan met de CPU worden gebruikt, maar de resultaten zijn langzamer en de berekeningskwaliteit is lager.";
      result[ 69] = "Open";
      result[ 70] = "Export gedeactiveerd";
      result[ 71] = "Video's combineren";
      result[ 72] = "Bewerken";
      result[ 73] = "kleinere bestandsgrootte";
      result[ 74] = "Media exporteren";
      result[ 75] = "Keep file date";
      result[ 76] = "Duur";
      result[ 77] = "Onder";
      result[ 78] = "Video";
      result[ 79] = "Project";
      result[ 80] = "Dynamisch schalen";
      result[ 81] = "Scherpte";
      result[ 82] = "Mediabestanden importeren";
      result[ 83] = "Resultaat weergeven";
      result[ 84] = "Opslaan";
      result[ 85] = "Mediabestand";
      result[ 86] = "Update beschikbaar";
      result[ 87] = "Import Media";
      result[ 88] = "Exporteren";
      result[ 89] = "Export starten";
      result[ 90] = "Gestabiliseerde media exporteren";
      result[ 91] = "Voorbeeldweergave weergeven en afspelen met externe speler";
      result[ 92] = "Het gladstrijken van panoramische beelden";
      result[ 93] = "par";
      result[ 94] = "Draai 90° RD";
      result[ 95] = "Instellingen";
      result[ 96] = "Gewijzigd";
      result[ 97] = "Aanvullende correctie";
      result[ 98] = "Links";
      result[ 99] = "Bestanden naar een andere map exporteren";
      result[100] = "Export annuleren";
      result[101] = "Rechts";
      return result;
    }
    /// <summary>
    /// Polish table, returned for any "pl" language.
    /// </summary>
    private static string[] CreateTextArray_pl() {
      string[] result = new string[102];
      result[ 0] = "Wymagany kodek audio/video nie jest zainstalowany.\r\nNaciśnij OK, aby zainstalować wymagany pakiet kodeków.";
      result[ 1] = "Otwórz kosz z mediami";
      result[ 2] = "Version History";
      result[ 3] = "Start";
      result[ 4] = "Media Encoder Settings";
      result[ 5] = "Upuść media na czarny obszar\r\nlub kliknij tutaj, aby otworzyć media";
      result[ 6] = "Anuluj";
      result[ 7] = "Porównaj widok";
      result[ 8] = "Wybrane opcje stabilizacji wymagają ponownej analizy pliku video.";
      result[ 9] = "Sek.";
      result[ 10] = "Timeline";
      result[ 11] = "OK";
      result[ 12] = "Plik(i)";
      result[ 13] = "Wyczyść";
      // Polish writes the frame-rate unit as "k/s" here instead of "f/s".
      result[ 14] = "k/s";
      result[ 15] = "większy rozmiar pliku";
      result[ 16] = "Analizuj video";
      result[ 17] = "Opróżnij kosz z mediami";
      result[ 18] = "Zobacz źródło";
      result[ 19] = "Download Installer";
      result[ 20] = "Porównaj pionowo";
      result[ 21] = "Select folder";
      result[ 22] = "Obróć o 90° przeciwnie do ruchu wskazówek zegara";
      result[ 23] = "Struktury wewnętrzne";
      result[ 24] = "wymaga dużo mocy obliczeniowej";
      result[ 25] = "Otwórz projekt";
      result[ 26] = "Eksport nie powiódł się.\r\nAby uzyskać pomoc, prosimy o kontakt z działem obsługi klienta.";
      result[ 27] = "Błąd";
      result[ 28] = "Dolne pole najpierw";
      result[ 29] = "Plik";
      result[ 30] = "Export all selected Media of Media-bin into one file.";
      result[ 31] = "Image";
      result[ 32] = "Instalacja";
      result[ 33] = "Eksportuj wszystkie wybrane elementy z kosza z mediami.";
      result[ 34] = "Analyze All Selected Media-Bin Items";
      result[ 35] = "Noise reduction";
      result[ 36] = "Porównaj poziomo";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "Zatrzymaj";
      result[ 39] = "do";
      result[ 40] = "Nie załadowano pliku video";
      result[ 41] = "Kamera";
      result[ 42] = "Zasięg";
      result[ 43] = "Wszystkie";
      result[ 44] = "Wybrany(/-e) plik(-i)";
      result[ 45] = "Video";
      result[ 46] = "Kosz mediów wyjściowych";
      result[ 47] = "Wysoka";
      result[ 48] = "Jakość";
      result[ 49] = "Aby przeprowadzić stabilizację video, najpierw należy dokonać analizy video.";
      result[ 50] = "View corresponding chart.";
      result[ 51] = "Select file";
      result[ 52] = "średnia";
      result[ 53] = "Zapisz projekt";
      result[ 54] = "Zapisz kosz z mediami";
      result[ 55] = "niska";
      result[ 56] = "Pliki";
      result[ 57] = "Analyze All Media";
      result[ 58] = "Kosz z mediami";
      result[ 59] = "Help";
      result[ 60] = "Tutorial";
      result[ 61] = "Top";
      result[ 62] = "Informacje";
      result[ 63] = "Kliknij tutaj, aby zanalizować video";
      result[ 64] = "Górne pole najpierw";
      result[ 65] = "Progresywnie";
      result[ 66] = "zalecane";
      result[ 67] = "Zobacz tryb";
      result[ 68] = "The hardware acceleration (\"GPU\") of your graphics card is not available.\r\n\r\nIf the GPU is available, renderings can be performed more rapidly and therefore in considerably more detail. However, since the GPU is not available, calculations are slower, but are also mainly carried out less precise by the main processor (\"CPU\") of your computer.\r\n\r\nThe program can therefore be used by only using the CPU, but results are slower and somewhat limited in quality in the calculation.";
      result[ 69] = "Otwórz";
      result[ 70] = "Eksport przerwany";
      result[ 71] = "Combine Videos";
      result[ 72] = "Edycja";
      result[ 73] = "mniejszy rozmiar pliku";
      result[ 74] = "Eksportuj media";
      result[ 75] = "Keep file date";
      result[ 76] = "Czas trwania";
      result[ 77] = "Bottom";
      result[ 78] = "Video";
      result[ 79] = "Projekt";
      result[ 80] = "Dynamic Scaling";
      result[ 81] = "Sharpness";
      result[ 82] = "Imporuj pliki multimedialne";
      result[ 83] = "Zobacz wynik";
      result[ 84] = "Zapisz";
      result[ 85] = "Plik multimedialny";
      result[ 86] = "Update available";
      result[ 87] = "Import Media";
      result[ 88] = "Eksport";
      result[ 89] = "Rozpocznij eksport";
      result[ 90] = "Eksportuj ustabilizowane media";
      result[ 91] = "Render the preview and play back using the external player";
      result[ 92] = "Wygładzenie ujęć panning";
      result[ 93] = "par";
      result[ 94] = "Obróć o 90° zgodnie z ruchem wskazówek zegara";
      result[ 95] = "Ustawienia";
      result[ 96] = "Zmodyfikowano";
      result[ 97] = "Dodatkowa korekta";
      result[ 98] = "Left";
      result[ 99] = "Eksportuj pliki do innego folderu";
      result[100] = "Anuluj eksportowanie";
      result[101] = "Right";
      return result;
    }
    /// <summary>
    /// French table for any "fr" language. Its slot 68 puts « » guillemets around GPU and CPU,
    /// where the other Latin-script tables use escaped double quotes.
    /// </summary>
    private static string[] CreateTextArray_fr() {
      string[] result = new string[102];
      result[ 0] = "Codec audio/vidéo requis n’est pas installé.\r\nCliquez sur OK pour installer le codec package recommandé.";
      result[ 1] = "Ouvrir dossier médias";
      result[ 2] = "Historique des versions";
      result[ 3] = "Démarrer";
      result[ 4] = "Param. encodeur média";
      result[ 5] = "Déposez le média dans la section noire ou\r\ncliquez ici pour ouvrir le média";
      result[ 6] = "Annuler";
      result[ 7] = "Vue comparée";
      result[ 8] = "Les options de stabilisation choisies requièrent une nouvelle analyse de la vidéo.";
      result[ 9] = "Sec.";
      result[ 10] = "Chronologie";
      result[ 11] = "Ok";
      result[ 12] = "Fichier(s)";
      result[ 13] = "Supprimer";
      // French writes the frame-rate unit as "i/s" here.
      result[ 14] = "i/s";
      result[ 15] = "fichier de grande taille";
      result[ 16] = "Analyser vidéo";
      result[ 17] = "Supprimer dossier médias";
      result[ 18] = "Vue source";
      result[ 19] = "Télécharger le programme d'installation";
      result[ 20] = "Comparaison verticale";
      result[ 21] = "Selection répertoire";
      result[ 22] = "Tourner 90° sens anti-horaire";
      result[ 23] = "Instruments";
      result[ 24] = "calcul intensif";
      result[ 25] = "Ouvrir projet";
      result[ 26] = "Export échoué.\r\nContactez le service clients pour plus d’aide.";
      result[ 27] = "Erreur";
      result[ 28] = "Champ inférieur d’abord";
      result[ 29] = "Fichier";
      result[ 30] = "Exporter tous médias sél. de corbeille média dans fichier.";
      result[ 31] = "Image";
      result[ 32] = "Paramétrage";
      result[ 33] = "Exporter tous les objets choisis du dossier médias.";
      result[ 34] = "Anaylser tous élém. sél. ds corbeille média";
      result[ 35] = "Réduction bruit";
      result[ 36] = "Comparaison horizontale";
      result[ 37] = "L'horodatage de la vidéo d'origine est également utilisé pour la nouvelle vidéo.";
      result[ 38] = "Arrêter";
      result[ 39] = "à";
      result[ 40] = "Aucune vidéo chargée";
      result[ 41] = "Caméra";
      result[ 42] = "Zone";
      result[ 43] = "Tout";
      result[ 44] = "Fichier(s) choisi(s)";
      result[ 45] = "Vidéo";
      result[ 46] = "Output dossier médias";
      result[ 47] = "Elevée";
      result[ 48] = "Qualité";
      result[ 49] = "Pour réaliser la stabilisation vidéo, il faut d’abord analyser la vidéo.";
      result[ 50] = "Voir graphique corresp.";
      result[ 51] = "Sélection fichier";
      result[ 52] = "Moyenne";
      result[ 53] = "Enregistrer projet";
      result[ 54] = "Sauvegarder dossier médias";
      result[ 55] = "Faible";
      result[ 56] = "Fichiers";
      result[ 57] = "Analyser tous médias";
      result[ 58] = "Dossier médias";
      result[ 59] = "Aide";
      result[ 60] = "Tutoriel";
      result[ 61] = "Haut";
      result[ 62] = "Information";
      result[ 63] = "Cliquez ici pour analyser la vidéo";
      result[ 64] = "Champ supérieur d’abord";
      result[ 65] = "Progressif";
      result[ 66] = "recommandé";
      result[ 67] = "Mode de vue";
      result[ 68] = "L'accélération matérielle (« GPU ») de votre carte graphique n'est pas disponible.\r\n\r\nSi le GPU est disponible, les rendus peuvent être exécutés plus rapidement et donc avec beaucoup plus de détails. Toutefois, comme le GPU n'est pas disponible, les calculs sont plus lents, mais sont également effectués avec moins de précision par le processeur principal (« CPU ») de votre ordinateur.\r\n\r\nLe programme peut donc être utilisé uniquement avec le CPU, mais les résultats sont plus lents et légèrement limités au niveau de la qualité dans le calcul.";
      result[ 69] = "Ouvrir";
      result[ 70] = "Export désactivé";
      result[ 71] = "Combiner vidéos";
      result[ 72] = "Editer";
      result[ 73] = "taille de fichier plus petite";
      result[ 74] = "Exporter médias";
      result[ 75] = "Conserver la date du fichier";
      result[ 76] = "Durée";
      result[ 77] = "Bas";
      result[ 78] = "Vidéo";
      result[ 79] = "Projet";
      result[ 80] = "Échelle dynamique";
      result[ 81] = "Netteté";
      result[ 82] = "Importer fichiers médias";
      result[ 83] = "Vue résultat";
      result[ 84] = "Sauvegarder";
      result[ 85] = "Fichier média";
      result[ 86] = "Mise à jour disponible";
      result[ 87] = "Importer médias";
      result[ 88] = "Exporter";
      result[ 89] = "Début export";
      result[ 90] = "Exporter médias stabilisés";
      result[ 91] = "Rendre l'aperçu et la lecture à l'aide du lecteur externe";
      result[ 92] = "Corriger panoramique";
      result[ 93] = "par";
      result[ 94] = "Tourner 90° sens horaire";
      result[ 95] = "Paramètres";
      result[ 96] = "Modifié";
      result[ 97] = "Correction additionnelle";
      result[ 98] = "Gauche";
      result[ 99] = "Export de fichiers dans un autre répertoire";
      result[100] = "Annuler export";
      result[101] = "Droite";
      return result;
    }
    /// <summary>
    /// Italian table, returned for any "it" language whatever the country.
    /// </summary>
    private static string[] CreateTextArray_it() {
      string[] result = new string[102];
      result[ 0] = "I codec audio/video necessari non sono installati.\r\nClicca OK per installare il pacchetto di codec raccomandato.";
      result[ 1] = "Apri la cartella dei file multimed.";
      result[ 2] = "Cronologia versione";
      result[ 3] = "Avvio";
      result[ 4] = "Impostazioni codificatore multimediale";
      result[ 5] = "Trascina il file multimediale nell'area nera o\r\nclicca qui per aprirlo";
      result[ 6] = "Annulla";
      result[ 7] = "Confronta vista";
      result[ 8] = "L'opzione di stabilizzazione scelta necessita di una nuova analisi del video.";
      result[ 9] = "Sec.";
      result[ 10] = "Sequenza temporale";
      result[ 11] = "Ok";
      result[ 12] = "File(s)";
      result[ 13] = "Pulisci";
      result[ 14] = "f/s";
      result[ 15] = "dimensioni file maggiori";
      result[ 16] = "Analizza video";
      result[ 17] = "Cancella la cartella dei file multimed.";
      result[ 18] = "Vedi la sorgente";
      result[ 19] = "Scaricare programma di installazione";
      result[ 20] = "Confronto verticale";
      result[ 21] = "Seleziona cartella";
      result[ 22] = "Ruota 90° in senso antiorario";
      result[ 23] = "Strumenti";
      result[ 24] = "tempi lunghi e numerose risorse del computer";
      result[ 25] = "Apri progetto";
      result[ 26] = "Esportazione fallita.\r\nContattare il Supporto Clienti per ulteriore aiuto.";
      result[ 27] = "Errore";
      result[ 28] = "Campo inferiore prima";
      result[ 29] = "File";
      result[ 30] = "Esportare tutti i media di Media-Bin selezionati in un file.";
      result[ 31] = "Grafica";
      result[ 32] = "Impostazioni";
      result[ 33] = "Esporta tutti gli elementi selezionati della cartella dei file multimed.";
      result[ 34] = "Analizzare tutti gli elementi Media-Bin selezionati";
      result[ 35] = "Riduzione rumore";
      result[ 36] = "Confronto orizzontale";
      result[ 37] = "Il timestamp del video originale viene utilizzato anche per il nuovo video.";
      result[ 38] = "Stop";
      result[ 39] = "a";
      result[ 40] = "Nessun video caricato";
      result[ 41] = "Telecamera";
      result[ 42] = "Gamma";
      result[ 43] = "Tutti";
      result[ 44] = "File/s selezionato/i";
      result[ 45] = "Video";
      result[ 46] = "Cart file multimed elab";
      result[ 47] = "Alto";
      result[ 48] = "Qualità";
      result[ 49] = "Per eseguire la stabilizzazione il video deve essere prima analizzato.";
      result[ 50] = "Visualizzare il grafico corrispondente.";
      result[ 51] = "Seleziona file";
      result[ 52] = "Media";
      result[ 53] = "Salva progetto";
      result[ 54] = "Salva la cartella dei file multimed.";
      result[ 55] = "Scarso";
      result[ 56] = "File";
      result[ 57] = "Analizza tutti i media";
      result[ 58] = "Cart multimed";
      result[ 59] = "Aiuto";
      result[ 60] = "Tutorial";
      result[ 61] = "Su";
      result[ 62] = "Informazioni";
      result[ 63] = "Clicca qui per analizzare il video";
      result[ 64] = "Campo superiore prima";
      result[ 65] = "Progressivo";
      result[ 66] = "consigliato";
      result[ 67] = "Modalità vista";
      result[ 68] = "L'accelerazione dell'hardware (\"GPU\") della scheda grafica non è disponibile.\r\n\r\nSe la GPU è disponibile, i rendering possono essere eseguiti più rapidamente e, quindi, con maggiori dettagli. Tuttavia, dal momento che la GPU non è disponibile, i calcoli sono più lenti, ma sono anche eseguiti principalmente in modo meno preciso dal processore principale (\"CPU\") del computer.\r\n\r\nIl programma può pertanto essere usato solo utilizzando la CPU, ma i risultati sono più lenti e in un certo modo di qualità limitata nel calcolo.";
      result[ 69] = "Apri";
      result[ 70] = "Esportazione disattivata";
      result[ 71] = "Combina video";
      result[ 72] = "Modifica";
      result[ 73] = "dimensioni file minori";
      result[ 74] = "Esporta file multimed.";
      result[ 75] = "Conserva data file";
      result[ 76] = "Durata";
      result[ 77] = "Giù";
      result[ 78] = "Video";
      result[ 79] = "Progetto";
      result[ 80] = "Scaling dinamico";
      result[ 81] = "Nitidezza";
      result[ 82] = "Importa files multimed.";
      result[ 83] = "Vedi il risultato";
      result[ 84] = "Salva";
      result[ 85] = "File multimediale";
      result[ 86] = "Aggiornamento disponibile";
      result[ 87] = "Importa file multimediale";
      result[ 88] = "Esporta";
      result[ 89] = "Avvia esportazione";
      result[ 90] = "Esporta i file multimed. stabilizzati";
      result[ 91] = "Eseguire il rendering e la riproduzione utilizzando il lettore esterno";
      result[ 92] = "Smorza ripresa panoramica";
      result[ 93] = "par";
      result[ 94] = "Ruota 90° in senso orario";
      result[ 95] = "Impostazioni";
      result[ 96] = "Modificato";
      result[ 97] = "Correzione addizionale";
      result[ 98] = "Sinistra";
      result[ 99] = "Esporta i files in un altro percorso";
      result[100] = "Annullamento esportazione";
      result[101] = "Destra";
      return result;
    }
    /// <summary>
    /// European Portuguese table, reached by "pt" with any country except BR, because "ptBR" is
    /// caught earlier by its pair test.
    /// </summary>
    private static string[] CreateTextArray_pt() {
      string[] result = new string[102];
      result[ 0] = "O vídeo/áudio codec pretendido não está instalado.\r\nPor favor clique OK para instalar o codec pack recomendado.";
      result[ 1] = "Abrir Pasta Multimédia";
      result[ 2] = "Histórico de Versão";
      result[ 3] = "Começar";
      result[ 4] = "Configurações do codificador de mídia";
      result[ 5] = "Soltar Multimédia na zona negra ou\r\nclicar aqui para abrir Multimédia";
      result[ 6] = "Cancelar";
      result[ 7] = "Comparar Vista";
      result[ 8] = "A opção de estabilização escolhida exige uma reanálise do vídeo.";
      result[ 9] = "Seg.";
      result[ 10] = "Linha do tempo";
      result[ 11] = "OK";
      result[ 12] = "Ficheiro(s)";
      result[ 13] = "Limpar";
      result[ 14] = "f/s";
      result[ 15] = "tamanho de ficheiro maior";
      result[ 16] = "Analisar Vídeo";
      result[ 17] = "Limpar pasta multimédia";
      result[ 18] = "Ver Fonte";
      result[ 19] = "Transferir Instalador";
      result[ 20] = "Comparação Vertical";
      result[ 21] = "Selecionar pasta";
      result[ 22] = "Rodar 90° CCW";
      result[ 23] = "Armações";
      result[ 24] = "computação intensiva";
      result[ 25] = "Abrir projecto";
      result[ 26] = "A exportação falhou.\r\nPor favor, contacte o apoio ao cliente para obter ajuda.";
      result[ 27] = "Erro";
      result[ 28] = "Campo inferior primeiro";
      result[ 29] = "Ficheiro";
      result[ 30] = "Exportar os ficheiros selecionados da Pasta de mídia para um único ficheiro.";
      result[ 31] = "Imagem";
      result[ 32] = "Configurações";
      result[ 33] = "Exportar todos itens seleccionados na Pasta Multimédia.";
      result[ 34] = "Analisar todos os itens selecionados da Pasta de mídia";
      result[ 35] = "Reduzir ruído";
      result[ 36] = "Comparação Horizontal";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "Parar";
      result[ 39] = "para";
      result[ 40] = "Nenhum vídeo carregado";
      result[ 41] = "Câmer";
      result[ 42] = "Variação";
      result[ 43] = "Todos";
      result[ 44] = "Ficheiro(s) seleccionado(s)";
      result[ 45] = "Vídeo";
      result[ 46] = "Saída de Ficheiros Multimédia";
      result[ 47] = "Alto";
      result[ 48] = "Qualidade";
      result[ 49] = "Para realizar a estabilização do vídeo, o vídeo deverá ser primeiro analisado.";
      result[ 50] = "Ver tabela correspondente";
      result[ 51] = "Selecionar ficheiro";
      result[ 52] = "Médio";
      result[ 53] = "Gravar projecto";
      result[ 54] = "Gravar Pasta Multimédia";
      result[ 55] = "Baixo";
      result[ 56] = "Ficheiros";
      result[ 57] = "Analisar todos os ficheiros";
      result[ 58] = "Pasta Multimédia";
      result[ 59] = "Ajuda";
      result[ 60] = "Tutorial";
      result[ 61] = "Início";
      result[ 62] = "Informação";
      result[ 63] = "Clique aqui para analisar o vídeo";
      result[ 64] = "Campo superior primeiro";
      result[ 65] = "Progressivo";
      result[ 66] = "recomendado";
      result[ 67] = "Ver Modo";
      result[ 68] = "A aceleração de hardware (\"GPU\") da sua placa gráfica não está disponível.\r\n\r\nSe a GPU estiver disponível, as transmissões podem ser realizadas mais rapidamente e, por isso, consideravelmente, com maior detalhe. No entanto, dado que a GPU não está disponível, os cálculos são mais lentos, mas também são executados com menor precisão pelo processador principal (\"CPU\") do seu computador.\r\n\r\nO program pode, assim, ser utilizado através apenas da CPU, mas os resultados são mais lentos e de alguma forma limitados na qualidade do cálculo.";
      result[ 69] = "Abrir";
      result[ 70] = "Exportação desactivada";
      result[ 71] = "Unir vídeos";
      result[ 72] = "Editar";
      result[ 73] = "tamanho de ficheiro menor";
      result[ 74] = "Exportar Ficheiro Multimédia";
      result[ 75] = "Keep file date";
      result[ 76] = "Duração";
      result[ 77] = "Final";
      result[ 78] = "Vídeo";
      result[ 79] = "Projecto";
      result[ 80] = "Escala dinâmica";
      result[ 81] = "Nitidez";
      result[ 82] = "Importar Ficheiros Multimédia";
      result[ 83] = "Ver Resultado";
      result[ 84] = "Guardar";
      result[ 85] = "Ficheiro Multimédia";
      result[ 86] = "Atualização disponível";
      result[ 87] = "Importar Ficheiro Multimédia";
      result[ 88] = "Exportar";
      result[ 89] = "Começar a Exportar";
      result[ 90] = "Exportar Ficheiro Multimédia estabilizado";
      result[ 91] = "Transmitir a pré-visualização e a reprodução com o leitor externo";
      result[ 92] = "Suavização de captura panorâmica";
      result[ 93] = "par";
      result[ 94] = "Rodar 90° CW";
      result[ 95] = "Definições";
      result[ 96] = "Modificado";
      result[ 97] = "Correcção Adicional";
      result[ 98] = "Esquerda";
      result[ 99] = "Exportar Ficheiros para outro Directório";
      result[100] = "Cancelar Exportação";
      result[101] = "Direita";
      return result;
    }
    /// <summary>
    /// Japanese table for any "ja" language. Its slot 39 is a wave dash instead of a word, and its
    /// slots 98 and 101 are worded as arrow names.
    /// </summary>
    private static string[] CreateTextArray_ja() {
      string[] result = new string[102];
      result[ 0] = "必要なオーディオ/ビデオコーデックがインストールされていません。\r\nOKをクリックし、推奨コーデックパッケージをインストールしてください。";
      result[ 1] = "Media-Binを開く";
      result[ 2] = "バージョン履歴";
      result[ 3] = "開始";
      result[ 4] = "メディアエンコーダー設定";
      result[ 5] = "メディアを黒いエリアにドロップまたは\r\nここをクリックしてメディアを開く";
      result[ 6] = "キャンセル";
      result[ 7] = "比較表示";
      result[ 8] = "選択されたスタビライズオプションはビデオの再解析が必要です。";
      result[ 9] = "秒";
      result[ 10] = "タイムライン";
      result[ 11] = "OK";
      result[ 12] = "ファイル";
      result[ 13] = "クリア";
      result[ 14] = "f/s";
      result[ 15] = "大きなファイルサイズ";
      result[ 16] = "ビデオを解析";
      result[ 17] = "Media-Binをクリア";
      result[ 18] = "オリジナル表示";
      result[ 19] = "インストーラ－のダウンロード";
      result[ 20] = "縦に比較";
      result[ 21] = "フォルダーを選択";
      result[ 22] = "反時計回りに 90°回転";
      result[ 23] = "メーター";
      result[ 24] = "計算集約型";
      result[ 25] = "プロジェクトを開く";
      result[ 26] = "エクスポートに失敗しました。\r\nカスタマーサポートへご連絡ください。";
      result[ 27] = "エラー";
      result[ 28] = "ボトムフィールド優先";
      result[ 29] = "ファイル";
      result[ 30] = "メディアビンの選択した全てのメディアを単一ファイルにエクスポート";
      result[ 31] = "画像";
      result[ 32] = "セットアップ";
      result[ 33] = "Media-Binで選択された全ての項目をエクスポート";
      result[ 34] = "選択した全てのメディアビンアイテムを解析";
      result[ 35] = "ノイズ低減";
      result[ 36] = "上下に比較";
      result[ 37] = "新しいビデオには、元のビデオのタイムスタンプも使用されます。";
      result[ 38] = "停止";
      // The wave dash is the whole connector text for Japanese, so text joined around slot 39
      // reads like "0～5" without spaces unless the caller adds them.
      result[ 39] = "～";
      result[ 40] = "ビデオが読み込まれていません";
      result[ 41] = "カメラ";
      result[ 42] = "範囲";
      result[ 43] = "すべて";
      result[ 44] = "選択されたファイル";
      result[ 45] = "ビデオ";
      result[ 46] = "Media-Binを出力";
      result[ 47] = "高品質";
      result[ 48] = "品質";
      result[ 49] = "ビデオのスタビライズを行うには、最初に解析が必要です。";
      result[ 50] = "対応するグラフを表示";
      result[ 51] = "ファイルを選択";
      result[ 52] = "標準";
      result[ 53] = "プロジェクトを保存";
      result[ 54] = "Media-Binを保存";
      result[ 55] = "低品質";
      result[ 56] = "ファイル";
      result[ 57] = "すべてのメディアを解析";
      result[ 58] = "Media Bin";
      result[ 59] = "ヘルプ";
      result[ 60] = "チュートリアル";
      result[ 61] = "トップ";
      result[ 62] = "インフォメーション";
      result[ 63] = "ここをクリックしてビデオを解析";
      result[ 64] = "トップフィールド優先";
      result[ 65] = "プログレッシブ";
      result[ 66] = "推奨";
      result[ 67] = "表示モード";
      result[ 68] = "グラフィックカードのハードウェアアクセラレーション（GPU）がご利用いただけません。\r\n\r\nGPUが使用可能の場合はレンダリングがさらに速く詳細に実行されますが、GPUがご利用いただけない場合はメインプロセッサ（CPU）により実行され計算は遅く若干精度が落ちることがあります。\r\n\r\nしたがってプログラムはCPUのみにより実行され、結果は遅く計算品質が多少制限されます。";
      result[ 69] = "開く";
      result[ 70] = "エクスポート不可";
      result[ 71] = "ビデオの統合";
      result[ 72] = "編集";
      result[ 73] = "小さいファイルサイズ";
      result[ 74] = "メディアをエクスポート";
      result[ 75] = "ファイル日付を維持";
      result[ 76] = "長さ";
      result[ 77] = "ボトム";
      result[ 78] = "ビデオ";
      result[ 79] = "プロジェクト";
      result[ 80] = "ダイナミックスケーリング";
      result[ 81] = "シャープネス";
      result[ 82] = "メディアファイルをインポート";
      result[ 83] = "結果表示";
      result[ 84] = "保存";
      result[ 85] = "メディアファイル";
      result[ 86] = "アップデート可能";
      result[ 87] = "メディアをインポート";
      result[ 88] = "エクスポート";
      result[ 89] = "出力を開始";
      result[ 90] = "スタビライズしたメディアのエクスポート";
      result[ 91] = "プレビューをレンダリングし外部プレーヤーを使って再生";
      result[ 92] = "パンショット補正";
      result[ 93] = "par";
      result[ 94] = "時計回りに 90°回転";
      result[ 95] = "設定";
      result[ 96] = "変更済み";
      result[ 97] = "追加の補正";
      result[ 98] = "左矢印";
      result[ 99] = "他のディレクトリにファイルをエクスポートする";
      result[100] = "エクスポートをキャンセル";
      result[101] = "右矢印";
      return result;
    }
    /// <summary>
    /// Simplified Chinese table, returned for "zh" plus "CN" and also, through the later plain "zh"
    /// test, for "zh" with any country except TW.
    /// </summary>
    private static string[] CreateTextArray_zhcn() {
      string[] result = new string[102];
      result[ 0] = "未安装所需的音频/视频解码器。\r\n请单击“确定”安装推荐的解码包。";
      result[ 1] = "打开媒体库";
      result[ 2] = "版本历史";
      result[ 3] = "开始";
      result[ 4] = "Media Encoder Settings";
      result[ 5] = "将媒体拖至黑色区域或\r\n单击此处打开媒体";
      result[ 6] = "取消";
      result[ 7] = "对比视图";
      result[ 8] = "所选稳定选项需要对视频进行重新分析。";
      result[ 9] = "秒";
      result[ 10] = "Timeline";
      result[ 11] = "确定";
      result[ 12] = "文件";
      result[ 13] = "清除";
      // Simplified Chinese spells out the frame-rate unit in Chinese characters here rather than
      // "f/s".
      result[ 14] = "帧/秒";
      result[ 15] = "较大的文件";
      result[ 16] = "分析视频";
      result[ 17] = "清理媒体库";
      result[ 18] = "查看源视频";
      result[ 19] = "下载安装程序";
      result[ 20] = "垂直对比";
      result[ 21] = "选择文件夹";
      result[ 22] = "逆时针旋转90°";
      result[ 23] = "电枢";
      result[ 24] = "计算密集型";
      result[ 25] = "打开项目";
      result[ 26] = "导出失败。\r\n请联系客户支持获取更多帮助。";
      result[ 27] = "错误";
      result[ 28] = "下场优先";
      result[ 29] = "文件";
      result[ 30] = "Export all selected Media of Media-bin into one file.";
      result[ 31] = "图像";
      result[ 32] = "设置";
      result[ 33] = "导出所有所选媒体库项目";
      result[ 34] = "Analyze All Selected Media-Bin Items";
      result[ 35] = "Noise reduction";
      result[ 36] = "水平对比";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "停止";
      result[ 39] = "至";
      result[ 40] = "未加载视频";
      result[ 41] = "相机";
      result[ 42] = "范围";
      result[ 43] = "所有";
      result[ 44] = "所选文件";
      result[ 45] = "视频";
      result[ 46] = "输出媒体库";
      result[ 47] = "高";
      result[ 48] = "质量";
      result[ 49] = "为实现视频稳定，必须先对视频进行分析。";
      result[ 50] = "View corresponding chart.";
      result[ 51] = "选择文件";
      result[ 52] = "中";
      result[ 53] = "保存项目";
      result[ 54] = "保存媒体库";
      result[ 55] = "低";
      result[ 56] = "文件";
      result[ 57] = "Analyze All Media";
      result[ 58] = "媒体库";
      result[ 59] = "Help";
      result[ 60] = "Tutorial";
      result[ 61] = "Top";
      result[ 62] = "信息";
      result[ 63] = "单击此处分析视频";
      result[ 64] = "上场优先";
      result[ 65] = "逐行扫描";
      result[ 66] = "建议";
      result[ 67] = "视图模式";
      result[ 68] = "显卡的硬件加速 (\"GPU\") 不可用。\r\n\r\n如果 GPU 可用，可以更快渲染且画面的细节更丰富。 但是，因为 GPU 不可用，计算会变慢，而且主要由计算机的主处理器 (\"CPU\") 完成，结果会不太准确。\r\n\r\n所以说只通过 CPU 来使用程序是可以的，但是这样会导致计算结果比较慢而且计算质量不高。";
      result[ 69] = "打开";
      result[ 70] = "导出已禁用";
      result[ 71] = "Combine Videos";
      result[ 72] = "编辑";
      result[ 73] = "较小的文件";
      result[ 74] = "导出媒体";
      result[ 75] = "Keep file date";
      result[ 76] = "时长";
      result[ 77] = "Bottom";
      result[ 78] = "视频";
      result[ 79] = "项目";
      result[ 80] = "Dynamic Scaling";
      result[ 81] = "Sharpness";
      result[ 82] = "导入媒体文件";
      result[ 83] = "查看结果";
      result[ 84] = "保存";
      result[ 85] = "媒体文件";
      result[ 86] = "有可用更新";
      result[ 87] = "导入媒体";
      result[ 88] = "导出";
      result[ 89] = "开始导出";
      result[ 90] = "导出稳定媒体";
      result[ 91] = "渲染预览并使用外部播放器播放";
      result[ 92] = "摇摄平滑";
      result[ 93] = "像素宽高比";
      result[ 94] = "顺时针旋转90°";
      result[ 95] = "设置";
      result[ 96] = "已修改";
      result[ 97] = "其他校正";
      result[ 98] = "Left";
      result[ 99] = "将文件导出至另一目录";
      result[100] = "导出取消";
      result[101] = "Right";
      return result;
    }
    /// <summary>
    /// Traditional Chinese table, reached only through the exact "zh" plus "TW" pair, compared
    /// ignoring case.
    /// </summary>
    private static string[] CreateTextArray_zhtw() {
      string[] result = new string[102];
      result[ 0] = "未安裝所需的音訊/視訊解碼器。\r\n請按一下 [確定]，安裝建議的解碼器套件。";
      result[ 1] = "開啟媒體匣";
      result[ 2] = "版本歷程記錄";
      result[ 3] = "開始";
      result[ 4] = "Media Encoder Settings";
      result[ 5] = "將媒體放入黑色區域，或是\r\n按一下此處以開啟媒體";
      result[ 6] = "取消";
      result[ 7] = "比較檢視";
      result[ 8] = "選擇的穩定選項需要重新分析視訊。";
      result[ 9] = "秒";
      result[ 10] = "Timeline";
      result[ 11] = "確定";
      result[ 12] = "檔案";
      result[ 13] = "清除";
      result[ 14] = "f/s";
      result[ 15] = "較大的檔案";
      result[ 16] = "分析視訊";
      result[ 17] = "清除媒體匣";
      result[ 18] = "檢視來源";
      result[ 19] = "下載安裝程式";
      result[ 20] = "垂直比較";
      result[ 21] = "選取資料夾";
      result[ 22] = "逆時針旋轉 90°";
      result[ 23] = "儀表板";
      result[ 24] = "需要大量運算";
      result[ 25] = "開啟專案";
      result[ 26] = "匯出失敗。\r\n請聯絡客戶支援部門，尋求進一步協助。";
      result[ 27] = "錯誤";
      result[ 28] = "較低的欄位優先";
      result[ 29] = "檔案";
      result[ 30] = "Export all selected Media of Media-bin into one file.";
      result[ 31] = "影像";
      result[ 32] = "設定";
      result[ 33] = "匯出所有選取的媒體匣項目";
      result[ 34] = "Analyze All Selected Media-Bin Items";
      result[ 35] = "Noise reduction";
      result[ 36] = "水平比較";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "停止";
      // Both Chinese tables use the same character for the slot 39 connector, even though most
      // other slots differ between them.
      result[ 39] = "至";
      result[ 40] = "未載入任何視訊";
      result[ 41] = "相機";
      result[ 42] = "範圍";
      result[ 43] = "全部";
      result[ 44] = "選取的檔案";
      result[ 45] = "視訊";
      result[ 46] = "輸出媒體匣";
      result[ 47] = "高";
      result[ 48] = "品質";
      result[ 49] = "必須先分析視訊，才能執行視訊穩定功能。";
      result[ 50] = "View corresponding chart.";
      result[ 51] = "選取檔案";
      result[ 52] = "中";
      result[ 53] = "儲存專案";
      result[ 54] = "儲存媒體匣";
      result[ 55] = "低";
      result[ 56] = "檔案";
      result[ 57] = "Analyze All Media";
      result[ 58] = "媒體匣";
      result[ 59] = "Help";
      result[ 60] = "Tutorial";
      result[ 61] = "Top";
      result[ 62] = "資訊";
      result[ 63] = "按一下此處以分析視訊";
      result[ 64] = "較高的欄位優先";
      result[ 65] = "漸進式";
      result[ 66] = "建議使用";
      result[ 67] = "檢視模式";
      result[ 68] = "無法使用顯示卡的硬體加速功能。\r\n\r\n若可使用 GPU，就能更迅速執行轉譯，因而也能有相當多細節。 但由於無法使用 GPU，電腦主要處理器 (CPU) 的計算速度不僅緩慢，而且大部分會產生較不精確的結果。\r\n\r\n因而只能使用 CPU 來使用程式，但計算產生的結果較慢且品質上也會受到限制。";
      result[ 69] = "開啟";
      result[ 70] = "已停用匯出";
      result[ 71] = "Combine Videos";
      result[ 72] = "編輯";
      result[ 73] = "較小的檔案";
      result[ 74] = "匯出媒體";
      result[ 75] = "Keep file date";
      result[ 76] = "時間長度";
      result[ 77] = "Bottom";
      result[ 78] = "視訊";
      result[ 79] = "專案";
      result[ 80] = "Dynamic Scaling";
      result[ 81] = "Sharpness";
      result[ 82] = "匯入媒體檔案";
      result[ 83] = "檢視結果";
      result[ 84] = "儲存";
      result[ 85] = "媒體檔案";
      result[ 86] = "可用更新";
      result[ 87] = "匯入媒體";
      result[ 88] = "匯出";
      result[ 89] = "開始匯出";
      result[ 90] = "匯出已穩定的媒體";
      result[ 91] = "轉譯預覽並使用外部播放機播放";
      result[ 92] = "平移拍攝平滑處理";
      result[ 93] = "par";
      result[ 94] = "順時針旋轉 90°";
      result[ 95] = "設定";
      result[ 96] = "已修改";
      result[ 97] = "其他修正";
      result[ 98] = "向左鍵";
      result[ 99] = "將檔案匯出至另一目錄";
      result[100] = "取消匯出";
      result[101] = "向右鍵";
      return result;
    }
    /// <summary>
    /// Korean table, returned for "ko" plus "KR" and for "ko" with any other country or none.
    /// </summary>
    private static string[] CreateTextArray_kokr() {
      string[] result = new string[102];
      result[ 0] = "필요한 오디오/비디오 코덱이 설치되지 않았습니다.\r\n권장 코덱 패키지를 설치하려면 '확인'을 클릭하십시오.";
      result[ 1] = "미디어-빈 열기";
      result[ 2] = "버전 기록";
      result[ 3] = "시작";
      result[ 4] = "Media Encoder Settings";
      result[ 5] = "미디어를 검정색 영역에 놓거나\r\n여기를 클릭해서 미디어를 여십시오.";
      result[ 6] = "취소";
      result[ 7] = "비교 보기";
      result[ 8] = "선택한 손떨림 보정 옵션을 사용하려면 비디오를 다시 분석해야 합니다.";
      result[ 9] = "초";
      result[ 10] = "Timeline";
      result[ 11] = "확인";
      result[ 12] = "파일";
      result[ 13] = "지우기";
      result[ 14] = "f/s";
      result[ 15] = "더 큰 파일 크기";
      result[ 16] = "비디오 분석";
      result[ 17] = "미디어-빈 삭제";
      result[ 18] = "소스 보기";
      result[ 19] = "다운로드 설치 관리자";
      result[ 20] = "수직 비교";
      result[ 21] = "폴더 선택";
      result[ 22] = "시계 반대 방향으로 90° 회전";
      result[ 23] = "아마추어";
      result[ 24] = "연산 집약";
      result[ 25] = "프로젝트 열기";
      result[ 26] = "내보내기가 실패했습니다.\r\n자세한 도움을 받으려면 고객 지원 센터로 문의하십시오.";
      result[ 27] = "오류";
      result[ 28] = "하단 필드 먼저";
      result[ 29] = "파일";
      result[ 30] = "Export all selected Media of Media-bin into one file.";
      result[ 31] = "이미지";
      result[ 32] = "설정";
      result[ 33] = "선택한 모든 미디어-빈 항목 내보내기";
      result[ 34] = "Analyze All Selected Media-Bin Items";
      result[ 35] = "Noise reduction";
      result[ 36] = "수평 비교";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "중지";
      // Korean uses a hyphen as the slot 39 connector, so the connector text can be punctuation
      // rather than a word.
      result[ 39] = "-";
      result[ 40] = "로드된 비디오 없음";
      result[ 41] = "카메라";
      result[ 42] = "범위";
      result[ 43] = "모두";
      result[ 44] = "선택한 파일";
      result[ 45] = "비디오";
      result[ 46] = "미디어-빈 출력";
      result[ 47] = "높음";
      result[ 48] = "품질";
      result[ 49] = "비디오 손떨림 보정을 수행하려면 먼저 비디오를 분석해야 합니다.";
      result[ 50] = "View corresponding chart.";
      result[ 51] = "파일 선택";
      result[ 52] = "중간";
      result[ 53] = "프로젝트 저장";
      result[ 54] = "미디어-빈 저장";
      result[ 55] = "낮음";
      result[ 56] = "파일";
      result[ 57] = "Analyze All Media";
      result[ 58] = "미디어 빈";
      result[ 59] = "Help";
      result[ 60] = "Tutorial";
      result[ 61] = "Top";
      result[ 62] = "정보";
      result[ 63] = "비디오를 분석하려면 여기를 클릭하십시오.";
      result[ 64] = "상단 필드 먼저";
      result[ 65] = "프로그레시브";
      result[ 66] = "권장";
      result[ 67] = "보기 모드";
      result[ 68] = "그래픽 카드의 하드웨어 가속(\"GPU\")을 사용할 수 없습니다.\r\n\r\nGPU를 사용할 수 있는 경우, 보다 빠르고 상대적으로 더 세부적으로 렌더링을 수행할 수 있습니다. 그러나 GPU를 사용할 수 없으므로 계산 속도가 느려지지만, 주로 컴퓨터의 기본 프로세서(\"CPU\")를 사용해 렌더링이 수행됩니다(정밀도가 떨어짐).\r\n\r\n따라서 CPU만을 사용해 프로그램을 사용할 수 있지만 속도가 느리고 계산 품질이 다소 제한됩니다.";
      result[ 69] = "열기";
      result[ 70] = "내보내기 비활성화됨";
      result[ 71] = "Combine Videos";
      result[ 72] = "편집";
      result[ 73] = "더 작은 파일 크기";
      result[ 74] = "미디어 내보내기";
      result[ 75] = "Keep file date";
      result[ 76] = "기간";
      result[ 77] = "Bottom";
      result[ 78] = "비디오";
      result[ 79] = "프로젝트";
      result[ 80] = "Dynamic Scaling";
      result[ 81] = "Sharpness";
      result[ 82] = "미디어 파일 가져오기";
      result[ 83] = "결과 보기";
      result[ 84] = "저장";
      result[ 85] = "미디어 파일";
      result[ 86] = "업데이트 사용 가능";
      result[ 87] = "미디어 가져오기";
      result[ 88] = "내보내기";
      result[ 89] = "내보내기 시작";
      result[ 90] = "안정화된 미디어 내보내기";
      result[ 91] = "미리보기 렌더링 및 외부 플레이어를 사용하여 재생";
      result[ 92] = "팬 샷 스무딩";
      result[ 93] = "par";
      result[ 94] = "시계 방향으로 90° 회전";
      result[ 95] = "설정";
      result[ 96] = "수정됨";
      result[ 97] = "추가 보정";
      result[ 98] = "Left";
      result[ 99] = "다른 디렉토리로 파일 내보내기";
      result[100] = "내보내기 취소";
      result[101] = "Right";
      return result;
    }
    /// <summary>
    /// Brazilian Portuguese table, returned only for the "pt" plus "BR" pair. Its wording differs
    /// from the European table in many slots, e.g. "Arquivo" where the European table has
    /// "Ficheiro".
    /// </summary>
    private static string[] CreateTextArray_ptbr() {
      string[] result = new string[102];
      result[ 0] = "O codec de áudio/vídeo não foi instalado.\r\nClique em OK para instalar o pacote de codec recomendado.";
      result[ 1] = "Abrir pasta de mídia";
      result[ 2] = "Histórico de versões";
      result[ 3] = "Iniciar";
      result[ 4] = "Configuracões do codificador de mídia";
      result[ 5] = "Solte a mídia na área escura ou\r\nclique aqui para abrir a mídia";
      result[ 6] = "Cancelar";
      result[ 7] = "Comparação lado a lado";
      result[ 8] = "As opções de estabilização escolhidas exigem uma nova análise do vídeo.";
      result[ 9] = "Seg.";
      result[ 10] = "Linha do tempo";
      result[ 11] = "OK";
      result[ 12] = "Arquivo(s)";
      result[ 13] = "Limpar";
      result[ 14] = "q/s";
      result[ 15] = "tamanho de arquivo maior";
      result[ 16] = "Analisar vídeo";
      result[ 17] = "Limpar pasta de mídia";
      result[ 18] = "Visualizar origem";
      result[ 19] = "Atualizar nova versão";
      result[ 20] = "Comparação vertical";
      result[ 21] = "Selecionar pasta";
      result[ 22] = "Girar 90° para a esquerda";
      result[ 23] = "Painel";
      result[ 24] = "uso intensivo de recursos do computador";
      result[ 25] = "Abrir projeto";
      result[ 26] = "Falha na exportação.\r\nEntre em contato com o atendimento ao cliente para obter mais ajuda.";
      result[ 27] = "Erro";
      result[ 28] = "Campo inferior primeiro";
      result[ 29] = "Arquivo";
      result[ 30] = "Exportar os arquivos selecionados da Pasta de mídia para um único arquivo.";
      result[ 31] = "Imagem";
      result[ 32] = "Configurações";
      result[ 33] = "Exportar todos os itens selecionados da pasta de mídia.";
      result[ 34] = "Analisar todos os itens selecionados da Pasta de mídia";
      result[ 35] = "Reduzir ruído";
      result[ 36] = "Comparação horizontal";
      result[ 37] = "The timestamp of the original video is also used for the new video.";
      result[ 38] = "Parar";
      result[ 39] = "a";
      result[ 40] = "Nenhum vídeo carregado";
      result[ 41] = "Câmera";
      result[ 42] = "Intervalo";
      result[ 43] = "Todos";
      result[ 44] = "Arquivo(s) selecionado(s)";
      result[ 45] = "Vídeo";
      result[ 46] = "Saída da Pasta de mídia";
      result[ 47] = "Alta";
      result[ 48] = "Qualidade";
      result[ 49] = "Para executar a estabilização do vídeo, primeiro o vídeo deve ser analisado.";
      result[ 50] = "Ver tabela correspondente";
      result[ 51] = "Selecionar arquivo";
      result[ 52] = "Média";
      result[ 53] = "Salvar projeto";
      result[ 54] = "Salvar na pasta de mídia";
      result[ 55] = "Baixa";
      result[ 56] = "Arquivos";
      result[ 57] = "Analisar todos os arquivos";
      result[ 58] = "Pasta de mídia";
      result[ 59] = "Ajuda";
      result[ 60] = "Tutorial";
      result[ 61] = "Início";
      result[ 62] = "Informações";
      result[ 63] = "Clique aqui para analisar o vídeo";
      result[ 64] = "Campo superior primeiro";
      result[ 65] = "Progressivo";
      result[ 66] = "recomendado";
      result[ 67] = "Modo de visualização";
      result[ 68] = "A aceleração de hardware (\"GPU\") da sua placa de vídeo não está disponível.\r\n\r\nSe a GPU estiver disponível, as renderizações podem ser executadas mais rapidamente e, portanto, com muito mais detalhes. Entretanto, como a GPU não está disponível, os cálculos são mais lentos, mas também têm resultados menos precisos executados pelo processador principal (\"CPU\") do computador.\r\n\r\nO programa pode portanto usar apenas a CPU, mas os resultados são mais lentos e um pouco limitados na qualidade dos cálculos.";
      result[ 69] = "Abrir";
      result[ 70] = "Exportação desativada";
      result[ 71] = "Unir vídeos";
      result[ 72] = "Editar";
      result[ 73] = "tamanho de arquivo menor";
      result[ 74] = "Exportação de mídia";
      result[ 75] = "Keep file date";
      result[ 76] = "Duração";
      result[ 77] = "Final";
      result[ 78] = "Vídeo";
      result[ 79] = "Projeto";
      result[ 80] = "Escala dinâmica";
      result[ 81] = "Nitidez";
      result[ 82] = "Importar arquivos de mídia";
      result[ 83] = "Visualizar resultado";
      result[ 84] = "Salvar";
      result[ 85] = "Arquivo de mídia";
      result[ 86] = "Atualização disponível";
      result[ 87] = "Importar mídia";
      result[ 88] = "Exportar";
      result[ 89] = "Iniciar exportação";
      result[ 90] = "Exportar mídia estabilizada";
      result[ 91] = "Renderizar a visualização e a reprodução usando o reprodutor externo";
      result[ 92] = "Suavizar panorâmica";
      result[ 93] = "par";
      result[ 94] = "Girar 90° para a direita";
      result[ 95] = "Configurações";
      result[ 96] = "Modificado";
      result[ 97] = "Correções adicionais";
      result[ 98] = "Esquerda";
      result[ 99] = "Exportar arquivos para outro local";
      result[100] = "Cancelar exportação";
      result[101] = "Direita";
      return result;
    }
    /// <summary>
    /// Placeholder table, returned only when neither a language nor a country code is known. Each
    /// label then shows its own slot number, which ties every piece of text on screen to its index.
    /// </summary>
    private static string[] CreateTextArray_NULL() {
      // The length has to match the other tables because the getters read the same indexes. The
      // loop below uses result.Length, so it fills every slot at whatever size is set here.
      string[] result = new string[102];
      // Each slot i becomes its number between question marks, for example slot 7 gives "?7?"
      // and slot 101 gives "?101?".
      for(int i = 0; i < result.Length; i++) result[i] = string.Format("?{0}?", i);
      return result;
    }
    /// <summary>
    /// The single way into the table for every getter. It builds lazily on the first read, so the
    /// culture codes are taken at that moment rather than when the class is loaded.
    /// </summary>
    private static string[] TextArray {
      get {
        // The null check and the assignment are the whole cache. Every builder returns a new
        // non-null array, so after the first call mTextArray stays set and later reads skip
        // CreateTextArray.
        if (mTextArray == null) mTextArray = CreateTextArray();
        // Returns the cached array itself, not a copy. The array stays private to this class, so
        // only the getters below ever read from it.
        return mTextArray;
      }
    }
    /// <summary>
    /// Every getter follows one pattern: read TextArray and return the string at a fixed index. The
    /// name, suffix included, has no effect at run time; only the index decides the text. The first
    /// getter called, whichever it is, triggers the table build. This one reads slot 0 and returns
    /// the two-line codec message.
    /// </summary>
    public static string Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC { get { return TextArray[ 0]; } }
    public static string ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 { get { return TextArray[ 1]; } }
    public static string Button_VersionHistory_158D4807DC464998B876C26C82F2644F { get { return TextArray[ 2]; } }
    public static string Ribbon_Start_32A47C07C8954B778F499E331D8CC44B { get { return TextArray[ 3]; } }
    public static string Title_MediaEncoderSettings_192B51090F5C4DA58811D5419E02DF0B { get { return TextArray[ 4]; } }
    /// <summary>
    /// Reads slot 5, which holds a line break, so a single-line control showing it would display
    /// only its first line.
    /// </summary>
    public static string Button_DropMediaOrClick_83B0D10AABEE4F788691103538F0BE36 { get { return TextArray[ 5]; } }
    /// <summary>
    /// Slots 6, 38 and 100 are three separate stop or cancel texts, read by Button_Cancel_…,
    /// Button_Stop_… and Button_StopExporting_…, so changing one wording does not change the
    /// others.
    /// </summary>
    public static string Button_Cancel_689B830B3168400789A26FCD30F786E5 { get { return TextArray[ 6]; } }
    public static string Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 { get { return TextArray[ 7]; } }
    /// <summary>
    /// Reads slot 8, the sentence about a fresh analysis. Slot 49, read by
    /// Status_VideoMustAnalyzed_…, is the related sentence saying analysis has to come first.
    /// </summary>
    public static string Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6 { get { return TextArray[ 8]; } }
    /// <summary>
    /// Slots 9, 14 and 93 hold short unit texts. Their spelling varies by table, so any text built
    /// from a number plus one of these units depends on the language.
    /// </summary>
    public static string Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 { get { return TextArray[ 9]; } }
    public static string Standard_Timeline_3C586613EB7B4B3B91084C4C57907621 { get { return TextArray[ 10]; } }
    public static string Standard_OK_4B30E11389C74079AD88185F4EF21BAC { get { return TextArray[ 11]; } }
    public static string Status_Files_54CB0514D9924F779443C7EBCC2C7617 { get { return TextArray[ 12]; } }
    public static string Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA { get { return TextArray[ 13]; } }
    public static string Unit_ShortFps_230AB11961204AB98A3C794A47E61755 { get { return TextArray[ 14]; } }
    public static string Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 { get { return TextArray[ 15]; } }
    /// <summary>
    /// Reads slot 16. Button_ClickToAnalyzeVideo_… reads slot 63 for a longer prompt about the same
    /// action, and Button_AnalyzeAllMedia_… reads slot 57.
    /// </summary>
    public static string Button_AnalyzeVideo_03949C1ADCA44ABFA4A66AF817F34BE5 { get { return TextArray[ 16]; } }
    /// <summary>
    /// Reads slot 17. Button_Clear_… reads slot 13, a shorter text, so the two are independent.
    /// </summary>
    public static string ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C { get { return TextArray[ 17]; } }
    public static string Button_ViewSource_91738D2011B74C6EA696F722140DA153 { get { return TextArray[ 18]; } }
    public static string Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 { get { return TextArray[ 19]; } }
    public static string Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9 { get { return TextArray[ 20]; } }
    public static string Standard_SelectFolder_0E5DDB2EECDC4BF5A3B35AD18EB36288 { get { return TextArray[ 21]; } }
    public static string ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C { get { return TextArray[ 22]; } }
    /// <summary>
    /// Reads slot 23, which the English table fills with "Dashboard". Go by the slot contents, not
    /// by this getter's name, to know what text appears.
    /// </summary>
    public static string Title_Amatures_76C88F313A2547E096434113D55BFE51 { get { return TextArray[ 23]; } }
    public static string Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 { get { return TextArray[ 24]; } }
    public static string Title_OpenProject_01B86E3967E7405194185BAE018952BD { get { return TextArray[ 25]; } }
    public static string Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 { get { return TextArray[ 26]; } }
    public static string Title_Error_7866AE3950D24762939DF1163877635E { get { return TextArray[ 27]; } }
    /// <summary>
    /// Slots 28, 64 and 65 form the set of three scan-order labels read by
    /// Status_BottomFieldFirst_…, Status_TopFieldFirst_… and Status_ProgressiveVideo_….
    /// </summary>
    public static string Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C { get { return TextArray[ 28]; } }
    public static string Standard_File_0C425A44CFE648869E04074431CCF19E { get { return TextArray[ 29]; } }
    /// <summary>
    /// Slots 30, 33 and 34 are three separate texts about the selected media-bin items: export into
    /// one file, export each, and analyze.
    /// </summary>
    public static string ToolTip_ExportSelectedMediaBinAsSingleFile_AECE3E46808B4469A2D3E24E149A2C16 { get { return TextArray[ 30]; } }
    public static string Standard_Image_5876854A58484C4BA6087019DCBCA9C3 { get { return TextArray[ 31]; } }
    public static string Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5 { get { return TextArray[ 32]; } }
    public static string ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 { get { return TextArray[ 33]; } }
    public static string ToolTip_AnalyzeAllCheckedMedia_4D4BD750C06E4D9AB542B041D526C105 { get { return TextArray[ 34]; } }
    public static string Standard_NoiseReduction_D3B7C652D90541B29FDD42C65691B29B { get { return TextArray[ 35]; } }
    public static string Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29 { get { return TextArray[ 36]; } }
    /// <summary>
    /// Reads slot 37, the full sentence. The short label for the same option is in slot 75, read by
    /// Checkbox_KeepFileDate_…, and the two are kept separately in every table.
    /// </summary>
    public static string ToolTip_KeepFileDate_244AE259B2974970B24788EF3BFD5640 { get { return TextArray[ 37]; } }
    public static string Button_Stop_5FF87A5B957143D986DC831CCBF109E5 { get { return TextArray[ 38]; } }
    /// <summary>
    /// Reads slot 39, the connector; Status_Range_… reads slot 42, the noun. A caller joining
    /// start, connector and end gets "0 to 5" with the English table and "0 bis 5" with the German
    /// one.
    /// </summary>
    public static string Status_RangeTo_4428D15E872441BD98C6464393C761F9 { get { return TextArray[ 39]; } }
    public static string Status_NoVideoLoaded_8BD35B60657D487D9BDCC8F10FE68332 { get { return TextArray[ 40]; } }
    public static string Title_Camera_5F4B0E615D534247AF8F851E7FB61B70 { get { return TextArray[ 41]; } }
    public static string Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E { get { return TextArray[ 42]; } }
    public static string Standard_All_D8EA5B65003B44BD971652C20725D398 { get { return TextArray[ 43]; } }
    public static string Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 { get { return TextArray[ 44]; } }
    /// <summary>
    /// Reads slot 45. Status_Video_… reads slot 78, whose English text is the same, but each table
    /// may word the two differently.
    /// </summary>
    public static string Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC { get { return TextArray[ 45]; } }
    public static string Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E { get { return TextArray[ 46]; } }
    /// <summary>
    /// Slots 47, 52 and 55 are the three quality choices read by the ListOption_… getters, e.g.
    /// "High", "Medium" and "Low" in English, and "Alta", "Media" and "Baja" in Spanish.
    /// </summary>
    public static string ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 { get { return TextArray[ 47]; } }
    /// <summary>
    /// Reads slot 48, the quality heading, which sits apart from the three option texts in slots
    /// 47, 52 and 55.
    /// </summary>
    public static string Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 { get { return TextArray[ 48]; } }
    public static string Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90 { get { return TextArray[ 49]; } }
    public static string ToolTip_ShowInChart_E5E9CA6E071E4DF28359E74F6786D3AF { get { return TextArray[ 50]; } }
    public static string Standard_SelectFile_B266BB711393455989EC9701C5B88AAB { get { return TextArray[ 51]; } }
    public static string ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 { get { return TextArray[ 52]; } }
    public static string Title_SaveProject_8ADB5777069B444080D079BD6EC4931A { get { return TextArray[ 53]; } }
    public static string ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 { get { return TextArray[ 54]; } }
    public static string ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD { get { return TextArray[ 55]; } }
    /// <summary>
    /// Reads slot 56. Standard_File_… reads slot 29 and Status_Files_… slot 12, so there are three
    /// separate file wordings for singular, plural and the form with "(s)".
    /// </summary>
    public static string Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89 { get { return TextArray[ 56]; } }
    public static string Button_AnalyzeAllMedia_9728938DCA9B41FDA5A397BCA13ADDE4 { get { return TextArray[ 57]; } }
    public static string Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 { get { return TextArray[ 58]; } }
    public static string Standard_Help_557C739018B64810918AE328E55344FA { get { return TextArray[ 59]; } }
    public static string Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA { get { return TextArray[ 60]; } }
    public static string Standard_Top_BF896D95CEA24505B03A4175136A27EC { get { return TextArray[ 61]; } }
    public static string Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 { get { return TextArray[ 62]; } }
    public static string Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD { get { return TextArray[ 63]; } }
    public static string Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85 { get { return TextArray[ 64]; } }
    /// <summary>
    /// Reads slot 65, the third of the scan-order labels that start at slot 28.
    /// </summary>
    public static string Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A { get { return TextArray[ 65]; } }
    public static string Status_Recommended_023876A66C1947E1992604A62DF2D4DD { get { return TextArray[ 66]; } }
    public static string Title_ViewMode_C132DBAB88844B24A750E26902D98786 { get { return TextArray[ 67]; } }
    /// <summary>
    /// Reads slot 68, the three-paragraph GPU message; a dialog showing it has to allow for several
    /// lines and empty lines between paragraphs.
    /// </summary>
    public static string Dialog_NoGpu_35C26AAD21B04674A2D1C6B204916368 { get { return TextArray[ 68]; } }
    public static string Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B { get { return TextArray[ 69]; } }
    public static string Status_ExportDeactivated_93E019B0A29940E289418767A5D2B52A { get { return TextArray[ 70]; } }
    public static string Button_CombineVideos_8ECD5FB2BE6544D09E5EDA3D1A83E230 { get { return TextArray[ 71]; } }
    public static string Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 { get { return TextArray[ 72]; } }
    public static string Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 { get { return TextArray[ 73]; } }
    /// <summary>
    /// Slots 74, 88, 89 and 90 are four separate export texts read by different getters, e.g.
    /// "Export Media", "Export", "Start export" and "Export stabilized Media" in English.
    /// </summary>
    public static string Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 { get { return TextArray[ 74]; } }
    /// <summary>
    /// Reads slot 75, the short option label; its companion sentence is slot 37.
    /// </summary>
    public static string Checkbox_KeepFileDate_7A7238C5FE214D398C6C8E9B01933DF7 { get { return TextArray[ 75]; } }
    public static string Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 { get { return TextArray[ 76]; } }
    public static string Standard_Bottom_8C32A3C6C87D4B318A8CF48A10995389 { get { return TextArray[ 77]; } }
    public static string Status_Video_60FC82C9018647CDABE68F0E2D490F1B { get { return TextArray[ 78]; } }
    public static string Standard_Project_6579A3CF10694AB8AF7183CF3841A230 { get { return TextArray[ 79]; } }
    public static string Title_DynamicScaling_FCD84FD043B843E29C76C306AC7A5E98 { get { return TextArray[ 80]; } }
    public static string Standard_Sharpness_45C383D1B80F487F872CE9FFAB30FEC8 { get { return TextArray[ 81]; } }
    /// <summary>
    /// Reads slot 82; Button_ImportMedia_… reads slot 87, a shorter import text kept separate in
    /// each table.
    /// </summary>
    public static string ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B { get { return TextArray[ 82]; } }
    public static string Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 { get { return TextArray[ 83]; } }
    public static string Button_Save_67F953D850B04A04A1E695635DE0A0BC { get { return TextArray[ 84]; } }
    public static string Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 { get { return TextArray[ 85]; } }
    /// <summary>
    /// Reads slot 86. The download text read by Button_DownloadInstaller_… is slot 19, a separate
    /// entry.
    /// </summary>
    public static string Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 { get { return TextArray[ 86]; } }
    public static string Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 { get { return TextArray[ 87]; } }
    public static string Ribbon_Export_EE10F5E582424723B7394877C93C7366 { get { return TextArray[ 88]; } }
    public static string Button_StartExport_F87F22E704724E27941CF0E745F209DF { get { return TextArray[ 89]; } }
    public static string Title_ExportStabilizedMedia_F3536DEA3A5C4CAD94686A26AA05F0FE { get { return TextArray[ 90]; } }
    public static string ToolTip_OpenExternPreview_DAF7CEEAE9C947699775139361B5F94F { get { return TextArray[ 91]; } }
    public static string Button_PanShotSmoothing_0EF5FCEA2CAF40F9A16512FE618E93C2 { get { return TextArray[ 92]; } }
    /// <summary>
    /// Reads slot 93. Most tables store "par" here, so this text is usually the same across
    /// languages.
    /// </summary>
    public static string Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A { get { return TextArray[ 93]; } }
    public static string ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD { get { return TextArray[ 94]; } }
    public static string Title_Settings_EFF8F7F4404C48188C82016167BEC914 { get { return TextArray[ 95]; } }
    public static string Status_Modified_0483A9F59D204D59B9B7CEFBE7DBCCAD { get { return TextArray[ 96]; } }
    public static string Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED { get { return TextArray[ 97]; } }
    /// <summary>
    /// Slots 61, 77, 98 and 101 hold top, bottom, left and right. They are not adjacent, so
    /// stepping through indexes would not walk the four directions in order.
    /// </summary>
    public static string Standard_Left_E887C3F77222482F8272D1B3912843C7 { get { return TextArray[ 98]; } }
    public static string Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E { get { return TextArray[ 99]; } }
    public static string Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D { get { return TextArray[100]; } }
    /// <summary>
    /// The last getter: index 101 is the highest slot, which sets the 102 length. Adding a text
    /// means a getter at index 102 and 103-slot arrays in all fourteen builders, the placeholder
    /// one included.
    /// </summary>
    public static string Standard_Right_F17DCAFB03364FCAAE683CE2AEB49BDB { get { return TextArray[101]; } }
  }
}
