/*
 * Three lookup rules, numbered 0 to 2 by declaration order; default is OwnBeatsShared.
 */
namespace GameAccountant.Data;

public enum LookupRule {

  OwnBeatsShared,

  LowestMinimum,

  Tied,
}
