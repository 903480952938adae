// The crop zoom edit control imports this namespace; it holds no types of this part.
namespace NorvoFen.ImageEditing.UI.Special.ImageViewer
{
}
