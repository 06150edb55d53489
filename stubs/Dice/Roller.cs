// Stand-in for the outside dice library the Engine rolls with (no registry here serves it):
// parses and really rolls the notations the Engine builds, written from its callers.
using System.Globalization;

namespace Dice;

/// <summary>
/// Rolls dice notation: <c>NdM</c> and <c>dM</c>, keep and drop (<c>kh</c> <c>kl</c> <c>dh</c>
/// <c>dl</c>), critical and fumble tests (<c>cs</c> <c>cf</c> with <c>= &gt;= &lt;= &gt; &lt;</c>),
/// whole numbers, <c>+ - * /</c>, unary minus, brackets, and groups such as <c>2{1d8+3}kh1</c> that
/// roll an expression several times and keep the best or worst total. Spaces may stand anywhere.
/// </summary>
public static class Roller
{
    /// <summary>
    /// The Engine rolls user text to validate it and statistics roll thousands of times, so one
    /// roll is kept small.
    /// </summary>
    private const int MaxDice = 1000;
    private const int MaxSides = 10000;

    /// <summary>Parses and rolls the expression; throws with a readable message when it is not notation.</summary>
    public static RollResult Roll(string diceExpr)
    {
        ArgumentNullException.ThrowIfNull(diceExpr);
        Node tree = new Parser(diceExpr).Parse();
        List<DieResult> dice = [];
        (decimal value, string shown) = tree.Roll(dice);
        return new RollResult(value, dice, shown);
    }

    private static string Show(decimal value) => value.ToString(CultureInfo.InvariantCulture);

    /// <summary>A keep or drop: kh/kl keep the highest/lowest Count, dh/dl drop them.</summary>
    private sealed record Keep(string Op, int Count)
    {
        public override string ToString() => Op + Count.ToString(CultureInfo.InvariantCulture);

        /// <summary>Which of the values stay; equal values are ordered by position, so the choice is steady.</summary>
        public bool[] Kept(IReadOnlyList<decimal> values)
        {
            int[] ascending = [.. Enumerable.Range(0, values.Count).OrderBy(i => values[i]).ThenBy(i => i)];
            int n = Math.Min(Count, values.Count);
            // Positions in ascending order that stay: the top n, the bottom n, or all but those.
            (int from, int to) = Op switch
            {
                "kh" => (values.Count - n, values.Count),
                "kl" => (0, n),
                "dh" => (0, values.Count - n),
                _ => (n, values.Count),
            };
            var kept = new bool[values.Count];
            for (int i = from; i < to; i++)
            {
                kept[ascending[i]] = true;
            }
            return kept;
        }
    }

    /// <summary>A parsed piece of notation; rolling it adds its dice to the list and gives its total and working.</summary>
    private abstract record Node
    {
        public abstract (decimal Value, string Shown) Roll(List<DieResult> rolled);
    }

    private sealed record Number(int Value) : Node
    {
        public override (decimal, string) Roll(List<DieResult> rolled) => (Value, Show(Value));
    }

    private sealed record Negate(Node Inner) : Node
    {
        public override (decimal, string) Roll(List<DieResult> rolled)
        {
            (decimal value, string shown) = Inner.Roll(rolled);
            return (-value, "-" + shown);
        }
    }

    private sealed record Bracket(Node Inner) : Node
    {
        public override (decimal, string) Roll(List<DieResult> rolled)
        {
            (decimal value, string shown) = Inner.Roll(rolled);
            return (value, $"({shown})");
        }
    }

    private sealed record Binary(char Op, Node Left, Node Right) : Node
    {
        public override (decimal, string) Roll(List<DieResult> rolled)
        {
            (decimal left, string leftShown) = Left.Roll(rolled);
            (decimal right, string rightShown) = Right.Roll(rolled);
            if (Op == '/' && right == 0)
            {
                throw new ArgumentException($"{leftShown} / {rightShown} divides by zero");
            }
            decimal value = Op switch { '+' => left + right, '-' => left - right, '*' => left * right, _ => left / right };
            return (value, $"{leftShown} {Op} {rightShown}");
        }
    }

    /// <summary>A comparison against a die face: <c>cs&gt;=19</c> is (">=", 19).</summary>
    private sealed record Test(string Compare, int Target)
    {
        public bool Matches(int face) => Compare switch
        {
            ">=" => face >= Target,
            "<=" => face <= Target,
            ">" => face > Target,
            "<" => face < Target,
            _ => face == Target,
        };
    }

    private sealed record DiceTerm(string Text, int Count, int Sides, Keep? Keep, List<Test> Criticals, List<Test> Fumbles) : Node
    {
        public override (decimal, string) Roll(List<DieResult> rolled)
        {
            if (rolled.Count + Count > MaxDice)
            {
                throw new ArgumentException($"{Text}: at most {MaxDice} dice in one roll");
            }

            var faces = new decimal[Count];
            for (int i = 0; i < Count; i++)
            {
                faces[i] = Random.Shared.Next(1, Sides + 1);
            }
            // Without a keep every die counts; no array is made for that, as most terms have none.
            bool[]? kept = Keep?.Kept(faces);

            decimal total = 0;
            var shown = new List<string>();
            for (int i = 0; i < Count; i++)
            {
                int face = (int)faces[i];
                // Without cs the maximum is critical, without cf a 1 is a fumble; cs replaces only
                // the critical test, so an attack written with cs still fumbles on a 1.
                bool critical = Criticals.Count == 0 ? face == Sides : Criticals.Any(t => t.Matches(face));
                bool fumble = Fumbles.Count == 0 ? face == 1 : Fumbles.Any(t => t.Matches(face));
                var die = new DieResult(face, (critical ? DieFlags.Critical : 0) | (fumble ? DieFlags.Fumble : 0));
                string mark = Show(face) + (critical ? "!" : "") + (fumble ? "?" : "");
                if (kept is null || kept[i])
                {
                    total += face;
                    rolled.Add(die);
                    shown.Add(mark);
                }
                else
                {
                    rolled.Add(die.Dropped());
                    shown.Add($"~{mark}~");
                }
            }
            return (total, $"{Text} [{string.Join(", ", shown)}]");
        }
    }

    /// <summary>An expression rolled Count times; the totals the keep leaves are added up.</summary>
    private sealed record Group(int Count, Node Inner, Keep? Keep) : Node
    {
        public override (decimal, string) Roll(List<DieResult> rolled)
        {
            var totals = new decimal[Count];
            var shown = new string[Count];
            var firstDie = new int[Count + 1];
            for (int i = 0; i < Count; i++)
            {
                firstDie[i] = rolled.Count;
                (totals[i], shown[i]) = Inner.Roll(rolled);
                shown[i] += " = " + Show(totals[i]);
            }
            firstDie[Count] = rolled.Count;
            bool[]? kept = Keep?.Kept(totals);

            decimal total = 0;
            for (int i = 0; i < Count; i++)
            {
                if (kept is null || kept[i])
                {
                    total += totals[i];
                    continue;
                }
                // A dropped pass keeps its dice in the values, each flagged dropped like a dropped die.
                for (int d = firstDie[i]; d < firstDie[i + 1]; d++)
                {
                    rolled[d] = rolled[d].Dropped();
                }
                shown[i] = $"~{shown[i]}~";
            }
            return (total, $"{Show(Count)}{{{string.Join("; ", shown)}}}{Keep}");
        }
    }

    /// <summary>
    /// Recursive descent over
    /// <c>expr := term (('+'|'-') term)*</c>, <c>term := unary (('*'|'/') unary)*</c>,
    /// <c>unary := ('-'|'+') unary | atom</c>, <c>atom := '(' expr ')' | [int] '{' expr '}' keep? | [int] 'd' int (keep|test)* | int</c>.
    /// </summary>
    private sealed class Parser(string text)
    {
        private int _pos;

        public Node Parse()
        {
            SkipSpaces();
            if (_pos == text.Length)
            {
                throw new FormatException("nothing to roll");
            }
            Node node = Expression();
            SkipSpaces();
            if (_pos < text.Length)
            {
                throw Unexpected();
            }
            return node;
        }

        private Node Expression()
        {
            Node left = Term();
            while (true)
            {
                if (Eat("+")) left = new Binary('+', left, Term());
                else if (Eat("-")) left = new Binary('-', left, Term());
                else return left;
            }
        }

        private Node Term()
        {
            Node left = Unary();
            while (true)
            {
                if (Eat("*")) left = new Binary('*', left, Unary());
                else if (Eat("/")) left = new Binary('/', left, Unary());
                else return left;
            }
        }

        private Node Unary()
        {
            if (Eat("-")) return new Negate(Unary());
            if (Eat("+")) return Unary();
            return Atom();
        }

        private Node Atom()
        {
            if (Eat("("))
            {
                Node inner = Expression();
                Expect(")");
                return new Bracket(inner);
            }

            SkipSpaces();
            int start = _pos;
            int? count = Integer();
            if (Eat("{"))
            {
                Node inner = Expression();
                Expect("}");
                return new Group(InRange(count ?? 1, 1, MaxDice, "a group's count"), inner, KeepOrNull());
            }
            if (Eat("d"))
            {
                int sides = Integer() ?? throw Unexpected("the number of sides");
                Keep? keep = null;
                List<Test> criticals = [];
                List<Test> fumbles = [];
                while (true)
                {
                    if (KeepOrNull() is { } another)
                    {
                        keep = keep is null ? another : throw new FormatException($"two keeps on one dice term in \"{text}\"");
                    }
                    else if (Eat("cs")) criticals.Add(TestAfter());
                    else if (Eat("cf")) fumbles.Add(TestAfter());
                    else break;
                }
                string term = string.Concat(text[start.._pos].Where(c => !char.IsWhiteSpace(c)));
                return new DiceTerm(term, InRange(count ?? 1, 1, MaxDice, "the number of dice"),
                    InRange(sides, 1, MaxSides, "a die's sides"), keep, criticals, fumbles);
            }
            return new Number(count ?? throw Unexpected("a number or dice"));
        }

        private Keep? KeepOrNull()
        {
            foreach (string op in (string[])["kh", "kl", "dh", "dl"])
            {
                if (Eat(op))
                {
                    // "2d20kh" keeps one, like "2d20kh1".
                    return new Keep(op, Integer() ?? 1);
                }
            }
            return null;
        }

        private Test TestAfter()
        {
            // ">=" and "<=" are tried before ">" and "<", or ">=19" would read as "> =19".
            string compare = ((string[])[">=", "<=", ">", "<", "="]).FirstOrDefault(Eat) ?? "=";
            return new Test(compare, Integer() ?? throw Unexpected("the face to compare with"));
        }

        private int InRange(int value, int min, int max, string what) =>
            value >= min && value <= max
                ? value
                : throw new ArgumentException($"{what} must be {min} to {max}, not {value}, in \"{text}\"");

        /// <summary>Reads a whole number, or null when no digit stands here.</summary>
        private int? Integer()
        {
            SkipSpaces();
            int start = _pos;
            while (_pos < text.Length && char.IsAsciiDigit(text[_pos]))
            {
                _pos++;
            }
            if (_pos == start)
            {
                return null;
            }
            return int.TryParse(text.AsSpan(start, _pos - start), NumberStyles.None, CultureInfo.InvariantCulture, out int value)
                ? value
                : throw new FormatException($"{text[start.._pos]} is too large a number in \"{text}\"");
        }

        /// <summary>Takes the token if it stands next, after any spaces; letters match in either case.</summary>
        private bool Eat(string token)
        {
            SkipSpaces();
            if (!text.AsSpan(_pos).StartsWith(token, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            _pos += token.Length;
            return true;
        }

        private void Expect(string token)
        {
            if (!Eat(token))
            {
                throw Unexpected($"'{token}'");
            }
        }

        private void SkipSpaces()
        {
            while (_pos < text.Length && char.IsWhiteSpace(text[_pos]))
            {
                _pos++;
            }
        }

        private FormatException Unexpected(string? expected = null)
        {
            SkipSpaces();
            string wanted = expected is null ? "" : $", expected {expected}";
            return _pos < text.Length
                ? new FormatException($"Unexpected '{text[_pos]}' at position {_pos + 1} in \"{text}\"{wanted}")
                : new FormatException($"\"{text}\" ends too soon{wanted}");
        }
    }
}
