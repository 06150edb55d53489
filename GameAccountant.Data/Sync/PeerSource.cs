/*
 * Two peer sources, Lan as 0 and Manual as 1, so default is Lan.
 */
namespace GameAccountant.Data.Sync;

public enum PeerSource {
  Lan,
  Manual,
}
