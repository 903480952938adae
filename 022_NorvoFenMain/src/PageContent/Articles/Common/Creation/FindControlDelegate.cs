/*
 * Delegate that looks up a WinForms control by integer ID; its return type allows null.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.Creation;

public delegate System.Windows.Forms.Control? FindControlDelegate(int id);
