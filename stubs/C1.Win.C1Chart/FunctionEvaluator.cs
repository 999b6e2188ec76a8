// Stand-in for the ComponentOne 2D chart's compiled chart functions: evaluates the C# expression texts that the code gives (numbers, the variable, + - * / %, parentheses, Math members).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Turns a C# expression in one variable ("x" or "t"), such as "1.5 * Math.Log(x) + 2", into a
	/// function. A leading "return" and a trailing ";" are allowed. Anything else (unknown names,
	/// statements) throws FormatException, and the chart leaves that function out.
	/// </summary>
	internal sealed class FunctionEvaluator
	{
		private readonly string text;
		private readonly string variable;
		private int pos;

		private FunctionEvaluator(string text, string variable)
		{
			this.text = text;
			this.variable = variable;
		}

		public static Func<double, double> Compile(string code, string variable)
		{
			if (code == null)
				throw new FormatException("No function text.");
			string s = code.Trim();
			if (s.StartsWith("return ", StringComparison.Ordinal))
				s = s.Substring(7);
			s = s.TrimEnd(' ', '\t', '\r', '\n', ';');
			FunctionEvaluator p = new FunctionEvaluator(s, variable);
			Func<double, double> f = p.ParseExpression();
			p.SkipSpace();
			if (p.pos != p.text.Length)
				throw new FormatException("Unexpected '" + p.text.Substring(p.pos) + "' in function text.");
			return f;
		}

		private void SkipSpace()
		{
			while (pos < text.Length && char.IsWhiteSpace(text[pos]))
				pos++;
		}

		private bool Take(char c)
		{
			SkipSpace();
			if (pos < text.Length && text[pos] == c)
			{
				pos++;
				return true;
			}
			return false;
		}

		private Func<double, double> ParseExpression()
		{
			Func<double, double> left = ParseTerm();
			while (true)
			{
				if (Take('+'))
				{
					Func<double, double> a = left, b = ParseTerm();
					left = v => a(v) + b(v);
				}
				else if (Take('-'))
				{
					Func<double, double> a = left, b = ParseTerm();
					left = v => a(v) - b(v);
				}
				else
				{
					return left;
				}
			}
		}

		private Func<double, double> ParseTerm()
		{
			Func<double, double> left = ParseUnary();
			while (true)
			{
				if (Take('*'))
				{
					Func<double, double> a = left, b = ParseUnary();
					left = v => a(v) * b(v);
				}
				else if (Take('/'))
				{
					Func<double, double> a = left, b = ParseUnary();
					// Every literal is read as a double, so "1 / 2" gives 0.5 here, while the same
					// text compiled as C# divides two int literals and gives 0.
					left = v => a(v) / b(v);
				}
				else if (Take('%'))
				{
					Func<double, double> a = left, b = ParseUnary();
					left = v => a(v) % b(v);
				}
				else
				{
					return left;
				}
			}
		}

		private Func<double, double> ParseUnary()
		{
			if (Take('-'))
			{
				Func<double, double> a = ParseUnary();
				return v => -a(v);
			}
			if (Take('+'))
				return ParseUnary();
			return ParsePrimary();
		}

		private Func<double, double> ParsePrimary()
		{
			SkipSpace();
			if (pos >= text.Length)
				throw new FormatException("Function text ends early.");
			char c = text[pos];
			if (Take('('))
			{
				// A cast such as (double) or (float) is skipped.
				int save = pos;
				// Only (double) and (float) casts are skipped; "(int)x" fails here with "Unknown
				// name 'int'", where C# would truncate the value toward zero.
				string name = ReadName();
				if ((name == "double" || name == "float") && Take(')'))
					return ParseUnary();
				pos = save;
				Func<double, double> inner = ParseExpression();
				if (!Take(')'))
					throw new FormatException("')' expected in function text.");
				return inner;
			}
			if (char.IsDigit(c) || c == '.')
				return ParseNumber();
			string id = ReadName();
			if (id.Length == 0)
				throw new FormatException("Unexpected '" + c + "' in function text.");
			if (id == variable)
				return v => v;
			if (id == "Math.PI")
				return v => Math.PI;
			if (id == "Math.E")
				return v => Math.E;
			if (!Take('('))
				throw new FormatException("Unknown name '" + id + "' in function text.");
			List<Func<double, double>> args = new List<Func<double, double>>();
			if (!Take(')'))
			{
				do
				{
					args.Add(ParseExpression());
				}
				while (Take(','));
				if (!Take(')'))
					throw new FormatException("')' expected in function text.");
			}
			return MathCall(id, args);
		}

		private string ReadName()
		{
			SkipSpace();
			int start = pos;
			while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.'))
				pos++;
			return text.Substring(start, pos - start);
		}

		private Func<double, double> ParseNumber()
		{
			int start = pos;
			while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
				pos++;
			if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
			{
				pos++;
				if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
					pos++;
				while (pos < text.Length && char.IsDigit(text[pos]))
					pos++;
			}
			double value = double.Parse(text.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
			// A suffix f, d or m is skipped and the value stays a double, so "0.1f" keeps double
			// precision here, unlike C#, where it is rounded to float (or to decimal for m).
			if (pos < text.Length && "fFdDmM".IndexOf(text[pos]) >= 0)
				pos++;
			return v => value;
		}

		private static Func<double, double> MathCall(string name, List<Func<double, double>> a)
		{
			if (a.Count == 1)
			{
				Func<double, double> x = a[0];
				switch (name)
				{
					case "Math.Abs": return v => Math.Abs(x(v));
					case "Math.Acos": return v => Math.Acos(x(v));
					case "Math.Asin": return v => Math.Asin(x(v));
					case "Math.Atan": return v => Math.Atan(x(v));
					case "Math.Ceiling": return v => Math.Ceiling(x(v));
					case "Math.Cos": return v => Math.Cos(x(v));
					case "Math.Cosh": return v => Math.Cosh(x(v));
					case "Math.Exp": return v => Math.Exp(x(v));
					case "Math.Floor": return v => Math.Floor(x(v));
					case "Math.Log": return v => Math.Log(x(v));
					case "Math.Log10": return v => Math.Log10(x(v));
					case "Math.Round": return v => Math.Round(x(v));
					case "Math.Sign": return v => Math.Sign(x(v));
					case "Math.Sin": return v => Math.Sin(x(v));
					case "Math.Sinh": return v => Math.Sinh(x(v));
					case "Math.Sqrt": return v => Math.Sqrt(x(v));
					case "Math.Tan": return v => Math.Tan(x(v));
					case "Math.Tanh": return v => Math.Tanh(x(v));
				}
			}
			else if (a.Count == 2)
			{
				Func<double, double> x = a[0], y = a[1];
				switch (name)
				{
					case "Math.Atan2": return v => Math.Atan2(x(v), y(v));
					case "Math.Log": return v => Math.Log(x(v), y(v));
					case "Math.Max": return v => Math.Max(x(v), y(v));
					case "Math.Min": return v => Math.Min(x(v), y(v));
					case "Math.Pow": return v => Math.Pow(x(v), y(v));
				}
			}
			throw new FormatException("Unknown function '" + name + "' with " + a.Count + " arguments in function text.");
		}
	}
}
