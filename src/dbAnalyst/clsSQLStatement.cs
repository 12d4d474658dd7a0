/*
 * Reformats SQL text into a conformed layout. The constructor replaces comments and quoted or
 * bracketed literals with unique placeholder words, splits the rest into tokens, drops comment
 * placeholders, restores literal text, and then merges multi-word keywords, two-character
 * operators and dotted names. ConformedSQL joins the tokens with line breaks before clause
 * keywords and commas, and spaces elsewhere. The keyword lists must be built before tokenizing,
 * and the merges must run in constructor order, because later steps compare against merged tokens
 * such as "left outer join".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace dbAnalyst
{
	public class clsSQLStatement
	{
		private List<string> _tokens;
		/// <summary>
		/// Placeholder word to original literal text, including its quotes or brackets.
		/// </summary>
		private Dictionary<string, string> _literalTokens = new Dictionary<string, string>();
		/// <summary>
		/// Placeholder word to comment text; these are dropped during tokenizing, so comments never
		/// reach ConformedSQL.
		/// </summary>
		private Dictionary<string, string> _commentTokens = new Dictionary<string, string>();
		private string _originalSQL = string.Empty;
		private List<string> _lineTokens = new List<string>();
		private List<string> _linebreakTokens = new List<string>();

		public clsSQLStatement(string sql)
		{
			_originalSQL = sql;
			BuildLineTokenList();
			BuildLineBreakTokenList();

			string s = TokenizeLiteralsAndComments(_originalSQL);
			_tokens = ParseStringIntoTokens(s);
			_tokens = RecombineKeyWordTokens(_tokens);
			_tokens = RecombineDotTokens(_tokens);
		}

		public string OriginalSQL
		{
			get { return _originalSQL; }
		}

		/// <summary>
		/// Example: "select a,b from t;" gives tokens select,a,",",b,from,t,";" and builds
		/// "\nselect a\n, b\nfrom t\n;\n". Trimming and TrimEnd(';') then leave "select a\n,
		/// b\nfrom t". Token case is kept, and only the list lookups are lowercased.
		/// </summary>
		public string ConformedSQL
		{
			get
			{
				StringBuilder sbSQL = new StringBuilder(_originalSQL.Length);
				string previousToken = string.Empty;
				foreach (string token in _tokens)
				{
					if (_lineTokens.Contains(token.ToLower()))
					{
						sbSQL.Append('\n');
						sbSQL.Append(token);
						sbSQL.Append('\n');
					}
					else if (_linebreakTokens.Contains(token.ToLower()))
					{
						sbSQL.Append('\n');
						sbSQL.Append(token);
					}
					else
					{
						// The regex splits "@id" into "@" and "id", so no space is added after "@"
						// and the variable is rejoined as "@id".
						if (!previousToken.Equals("@"))
							sbSQL.Append(' ');
						sbSQL.Append(token);
					}

					previousToken = token;
				}
				return sbSQL.ToString().Trim().TrimEnd(';').Trim();
			}
		}

		/// <summary>
		/// Cuts each line at its first "--", rejoins the lines with "\n" and trims trailing
		/// whitespace.
		/// </summary>
		private string StripComments(string s)
		{
			StringBuilder newString = new StringBuilder(s.Length);
			using (StringReader reader = new StringReader(s))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int idx = line.IndexOf("--");
					if (idx >= 0)
						newString.Append(line.Substring(0, idx));
					else
						newString.Append(line);
					newString.Append('\n');
				}
			}
			return newString.ToString().TrimEnd();
		}

		public string TokenizeLiteralsAndComments(string s)
		{
			System.Text.StringBuilder newString = new System.Text.StringBuilder(s.Length);
			for (int i = 0; i < s.Length; ++i)
			{
				char c = s[i];

				if (i < s.Length - 1 && c =='/' && s[i + 1] == '*') // Comment start
				{
					System.Text.StringBuilder comment = new System.Text.StringBuilder();
					for (; i < s.Length; ++i)
					{
						comment.Append(s[i]);
						if (i > 0 && s[i] == '/' && s[i - 1] == '*')
							break;
					}
					string token;
					// The GUID has its dashes turned into underscores, so the regex \w+ matches
					// the whole placeholder as one word; surrounding spaces keep it apart from
					// neighbouring text.
					token = "comment_" + System.Guid.NewGuid().ToString().Replace('-', '_').ToLower();
					_commentTokens.Add(token, comment.ToString());
					newString.Append(" " + token + " ");
				}
				else if ( i < s.Length - 1 && c == '-' && s[i + 1] == '-') // Comment start
				{
					System.Text.StringBuilder comment = new System.Text.StringBuilder();
					for (; i < s.Length && (s[i] != '\r' && s[i] != '\n'); ++i)
					{
						comment.Append(s[i]);
					}
					// Steps back one character so the outer ++i lands on the line break, which is
					// then copied normally and keeps the line structure.
					if (i < s.Length)
						if (s[i] == '\r' || s[i] == '\n')
						{
							i--;
						}

					string token;
					token = "comment_" + System.Guid.NewGuid().ToString().Replace('-', '_').ToLower();
					_commentTokens.Add(token, comment.ToString());
					newString.Append(" " + token + " ");
				}
				else if (c == '\'' || c == '"' || c == '[')
				{
					char endChar = c;
					if (endChar.Equals('['))
						endChar = ']';

					System.Text.StringBuilder literal = new System.Text.StringBuilder();
					literal.Append(c);
					int startIdx = i;
					bool isClosed = false;
					++i;
					for (; i < s.Length; ++i)
					{
						literal.Append(s[i]);
						// A doubled end character stays inside the literal: 'it''s' is one
						// literal, as is [a]]b].
						if (s[i].Equals(endChar) && i < s.Length - 1 && s[i + 1].Equals(endChar))	// doubled: an escaped end character
						{
							literal.Append(s[++i]);
						}
						else if (s[i].Equals(endChar))
						{
							isClosed = true;
							break;
						}
					}

					// Reaching the end of text without a closing character throws, reporting the
					// opening character and its index.
					if (!isClosed)
						throw new Exception(string.Format("Unclosed literal {0} at {1}", c, startIdx));

					string token;
					token = "literal_" + System.Guid.NewGuid().ToString().Replace('-', '_').ToLower();
					_literalTokens.Add(token, literal.ToString());
					newString.Append(" " + token + " ");
				}
				else
				{
					newString.Append(c);
				}
			}
			return newString.ToString();
		}

		/// <summary>
		/// Glues "." to both neighbours: a , . , b , . , c gives "a." then "a.b" then "a.b." then
		/// "a.b.c". A "." at index 0 is kept as its own token.
		/// </summary>
		private List<string> RecombineDotTokens(List<string> tokens)
		{
			List<string> newTokens = new List<string>();
			for (int i = 0; i < tokens.Count; i++)
			{
				if (i > 0)
				{
					if (tokens[i] == "." || tokens[i-1] == ".")
					{
						newTokens[newTokens.Count-1] += tokens[i];
						continue;
					}
				}
				newTokens.Add(tokens[i]);
                }
			return newTokens;
		}

		/// <summary>
		/// Tokens that end up on a line of their own; they are compared in lowercase, so GO
		/// matches.
		/// </summary>
		private void BuildLineTokenList()
		{
			_lineTokens.Add(";");
			_lineTokens.Add("go");
		}

		/// <summary>
		/// Each token here starts a new line. Multi-word entries only match after
		/// RecombineKeyWordTokens has merged them, and merged tokens not listed, such as "inner
		/// join", stay on the current line.
		/// </summary>
		private void BuildLineBreakTokenList()
		{
			_linebreakTokens = new List<string>();
			_linebreakTokens.Add(",");
			_linebreakTokens.Add("select");
			_linebreakTokens.Add("update");
			_linebreakTokens.Add("delete");
			_linebreakTokens.Add("insert");
			_linebreakTokens.Add("create");
			_linebreakTokens.Add("drop");
			_linebreakTokens.Add("truncate");
			_linebreakTokens.Add("alter");
			_linebreakTokens.Add("grant");
			_linebreakTokens.Add("close");
			_linebreakTokens.Add("deallocate");
			_linebreakTokens.Add("from");
			_linebreakTokens.Add("where");
			_linebreakTokens.Add("group by");
			_linebreakTokens.Add("having");
			_linebreakTokens.Add("order by");
			_linebreakTokens.Add("set");
			_linebreakTokens.Add("values");
			_linebreakTokens.Add("and");
			_linebreakTokens.Add("or");
			_linebreakTokens.Add("union");
			_linebreakTokens.Add("union all"); 
			_linebreakTokens.Add("left join");
			_linebreakTokens.Add("right join");
			_linebreakTokens.Add("full join");
			_linebreakTokens.Add("cross join");
			_linebreakTokens.Add("join");
			_linebreakTokens.Add("left outer join");
			_linebreakTokens.Add("right outer join");
			_linebreakTokens.Add("full outer join");
			_linebreakTokens.Add("if");
			_linebreakTokens.Add("else");
			_linebreakTokens.Add("begin");
			_linebreakTokens.Add("end");
			_linebreakTokens.Add("while");
			_linebreakTokens.Add("return");
			_linebreakTokens.Add("print");
			_linebreakTokens.Add("declare");
			_linebreakTokens.Add("cursor");
			_linebreakTokens.Add("fetch");
			_linebreakTokens.Add("for");
			_linebreakTokens.Add("into");
		}

		private List<string> RecombineKeyWordTokens(List<string> tokens)
		{
			List<string> newTokens = new List<string>();
			string keyword;
			for (int i = 0; i < tokens.Count; i++)
			{
				// Three-word joins are tried first so that "left outer join" is not taken as
				// "left" followed by the two-word "outer join".
				if (i < tokens.Count - 2)
				{
					if (tokens[i].ToLower() == "left" && tokens[i + 1].ToLower() == "outer" && tokens[i + 2].ToLower() == "join" ||
					    tokens[i].ToLower() == "full" && tokens[i + 1].ToLower() == "outer" && tokens[i + 2].ToLower() == "join" ||
					    tokens[i].ToLower() == "right" && tokens[i + 1].ToLower() == "outer" && tokens[i + 2].ToLower() == "join")
					{
						keyword = tokens[i] + " " + tokens[i + 1] + " " + tokens[i + 2];
						newTokens.Add(keyword);
						i = i + 2;
						continue;
					}
				}
				if (i < tokens.Count - 1)
				{
					if (tokens[i].ToLower() == "order" && tokens[i + 1].ToLower() == "by" ||
					    tokens[i].ToLower() == "group" && tokens[i + 1].ToLower() == "by" ||
						tokens[i].ToLower() == "inner" && tokens[i + 1].ToLower() == "join" ||
						tokens[i].ToLower() == "outer" && tokens[i + 1].ToLower() == "join" ||
						tokens[i].ToLower() == "right" && tokens[i + 1].ToLower() == "join" ||
						tokens[i].ToLower() == "left"  && tokens[i + 1].ToLower() == "join" ||
						tokens[i].ToLower() == "full"  && tokens[i + 1].ToLower() == "join" ||
						tokens[i].ToLower() == "cross"  && tokens[i + 1].ToLower() == "join" ||
						tokens[i].ToLower() == "union"  && tokens[i + 1].ToLower() == "all" ||
						
						tokens[i] == "|" && tokens[i + 1] == "|" ||      // join operator
						
						tokens[i] == "!" && tokens[i + 1] == "=" ||   // comparison operators
						tokens[i] == "=" && tokens[i + 1] == "=" || 
						tokens[i] == "<" && tokens[i + 1] == ">" ||  
						tokens[i] == ">" && tokens[i + 1] == "=" ||  
						tokens[i] == "<" && tokens[i + 1] == "="  
                        )
					{
						// Words are joined with one space and symbols with none: "LEFT","JOIN"
						// gives "LEFT JOIN", and "<",">" gives "<>".
						keyword = tokens[i] + (char.IsLetter(tokens[i][0]) ? " " : string.Empty) + tokens[i + 1];
						newTokens.Add(keyword);
						i = i + 1;
						continue;
					}
				}

				newTokens.Add(tokens[i]);
			}

			return newTokens;
		}

		private List<string> ParseStringIntoTokens(string str)
		{
			// Matches runs of word characters, or any single other non-whitespace character, so
			// "a>=b" gives "a", ">", "=", "b", and the operator is merged later.
			Regex r = new Regex(@"\w+|[^a-zA-Z_0-9 \t\r\v\f\n]", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			Match m = r.Match(str);
			List<string> tokens = new List<string>();
			while (m.Success)
			{
				if (_commentTokens.ContainsKey(m.Value))
				{
				}
				else if (_literalTokens.ContainsKey(m.Value))
				{
					// "[name]" becomes "name", while "[Order Details]" keeps its brackets because
					// the space is not matched by the pattern.
					tokens.Add(Regex.Replace(_literalTokens[m.Value], @"^\[([\w@#$]+)\]$", "$1"));	// [name] of a regular identifier loses its brackets
				}
				else
				{
					tokens.Add(m.Value);
				}
                m = m.NextMatch();
			}
			return tokens;
		}
	}
}
