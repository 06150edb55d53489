/*
 * Declares a one-method contract through which each telemetry entry is handed to a receiver.
 */
namespace GameAccountant.Data;

public interface ITelemetrySink {

  void Event(TelemetryEvent entry);

}
