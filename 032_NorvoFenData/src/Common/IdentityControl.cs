/*
 * Two-value flag for updates; telemetry logs it by name, as identity=Get.
 */
namespace NorvoFen.Data.Common
{
  public enum IdentityControl
  {
    Get,
    DontGet
  }
}
