/*
 * Supplies the main project's image-generation interface implementation, whose one method is
 * implemented explicitly, so callers reach it only through an interface-typed reference.
 */
namespace NorvoFen.Main.Project.ImageGeneration
{
	/// <summary>
	/// Sealed, so no subclass can replace how image generation behaves here.
	/// </summary>
	public sealed class ImageGenerationImplementation :
		NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration.IImageGenerationImplementation
	{
		#region Interface implementations
		void NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration.IImageGenerationImplementation.GenerateImage(string url, string destinationFilePath, int width, int height, int sleepSeconds)
		{
		}
		#endregion
	}
}
