/*
 * Selects between the two server transports: standard input/output or HTTP.
 */
namespace NorvoFen.AutomationServer;
public enum AutomationServerTransportMode {
  Stdio = 0,
  Http = 1,
}
