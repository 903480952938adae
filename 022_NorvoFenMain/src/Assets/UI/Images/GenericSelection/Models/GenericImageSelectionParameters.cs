using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

/// <summary>
/// Settings for the generic image selection dialog, covering the allowed formats, the size rules,
/// the visible tabs and the preselected asset.
/// </summary>
public sealed class GenericImageSelectionParameters
{
    /// <summary>
    /// Der initiale Pfad im Verzeichinsdialog.
    /// </summary>
    public string? InitialFolderPath { get; set; }

    /// <summary>
    /// Der initiale Pfad im Dateidialog.
    /// </summary>
    public string? InitialFilePath { get; set; }

    /// <summary>
    /// Ob Mehrfachauswahl an Bildern erlaubt ist.
    /// Ob Mehrfachuswahl möglich ist, hängt auch von denm aufgerufenen Tab ab,
    /// der Server-Tab erlaubt derzeit keine Mehrfachauswahl.
    /// </summary>
    public bool MultiSelect { get; set; }

    /// <summary>
    /// Ob, beizubehaltend des Default-Behaviors für die vorhandenen Funktionalitäten,
    /// ein Neues Bild von der Festpaltte aufgenommen wird und der Rückgabewert die ObjectID
    /// des neuen Bildes ist.
    /// </summary>
    public bool AllowAssetOidReturnValue { get; set; }

    public bool AutoImportAsNewAssets { get; set; }

    /// <summary>
    /// Die <see cref="WebImageAssetCategory"/> <see cref="WebImageAsset"/> 
    /// dieswe Dialoges.
    /// </summary>
    public WebAssetCategory? Category { get; set; }

    /// <summary>
    /// Ob auch die Auswahl eines NO_IMAGE erlaubt ist.
    /// </summary>
    public bool AllowNoImage { get; set; }

    /// <summary>
    /// Ob SVG als Bildtyp erlaubt ist.
    /// </summary>
    public bool AllowSvg { get; set; }

    /// <summary>
    /// Wenn gesetzt, sind nur PNG-Bilder beim Import erlaubt.
    /// Jedes andere Format schlägt mit einem Fehler fehl.
    /// </summary>
    public bool AllowOnlyPng { get; set; }

    /// <summary>
    /// Die minimale Größe, die das ausgewählte Bild haben muss.
    /// Die Formular wird, immer wenn es möglich ist, diese minimale Größe erzwingen. Das Bild muss immer auf diese 
    /// Mindestgröße gestreckt werden, d.h. nicht nur eine Dimension darf größer als die gewünschte Mindestgröße sein.
    /// </summary>
    public Size MinSize { get; set; }

    /// <summary>
    /// Die exakte Größe, die das ausgewählte Bild haben muss.
    /// Die Formular wird, immer wenn es möglich ist, diese exakte Größe erzwingen. Das Bild muss immer auf diese 
    /// exakte Größe verformt werden, d.h. auch massiv gehstreckt oder gequetscht werden.
    /// </summary>
    public Size ExactSize { get; set; }

    /// <summary>
    /// Die Tabs, die zu sehen sind.
    /// </summary>
    public GenericImageSelectionTab VisibleTabs { get; set; } = GenericImageSelectionTab.All;

    /// <summary>
    /// Der erste (selektierte Tab).
    /// </summary>
    public GenericImageSelectionTab FirstTab { get; set; } = GenericImageSelectionTab.Computer;

    /// <summary>
    /// Das bereits bestehende Bildasset, dieses wird dann selektiert.
    /// </summary>
    public WebImageAsset? SelectedAsset { get; set; }
}
