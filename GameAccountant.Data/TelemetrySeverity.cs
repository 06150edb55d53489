/*
 * Three severities valued 0 to 2, so Error compares highest and default is Information.
 */
namespace GameAccountant.Data;

public enum TelemetrySeverity {

  Information,

  Warning,

  Error,

}
