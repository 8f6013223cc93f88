/*
 * Turns an infix expression into reverse Polish order with a shunting-yard pass and then evaluates
 * that order on a stack of operands. ToRpn scans the text into tokens and uses PushOperator,
 * SymbolAt and OperatorToken to place operators by precedence. The parsed order is kept in
 * postfix, so Parse must run before Evaluate(sender, getValue), and one parse can be evaluated
 * many times with different getValue callbacks. For example, "a + b * 2 > 3 and !c" becomes a b 2
 * * + 3 > c ! &&.
 */
using System;
using System.Collections.Generic;

namespace Valrevel.Expressions
{
    /// <summary>
    /// Evaluates an infix expression (numbers, quoted text, true/false, variable names, [bracketed names], + - * / %,
    /// = == != &lt;&gt; &lt; &lt;= &gt; &gt;=, &amp;&amp; || and/or, unary - and !, parentheses) in reverse Polish
    /// order through the arithmetic, comparison and logical operators; variables are looked up through getValue.
    /// </summary>
    public class RpnParser
    {
        /// <summary>
        /// SymbolAt returns the first entry that matches, so two-character symbols come before
        /// their one-character prefixes; "&lt;=" is found before "&lt;" and "==" before "=".
        /// </summary>
        static readonly string[] Symbols = { "||", "&&", "==", "!=", "<>", "<=", ">=", "=", "<", ">", "+", "-", "*", "/", "%", "!" };
        /// <summary>
        /// Internal name for unary minus on the operator stack, which keeps it apart from binary
        /// "-".
        /// </summary>
        const string Negate = "neg";

        /// <summary>
        /// A higher number binds tighter. Because PushOperator pops on equal precedence, binary
        /// operators of one level group from the left, so "8 - 3 - 2" gives 3.
        /// </summary>
        static readonly Dictionary<string, int> Precedence = new Dictionary<string, int>
        {
            { "||", 1 }, { "&&", 2 },
            { "=", 3 }, { "==", 3 }, { "!=", 3 }, { "<>", 3 }, { "<", 3 }, { "<=", 3 }, { ">", 3 }, { ">=", 3 },
            { "+", 4 }, { "-", 4 }, { "*", 5 }, { "/", 5 }, { "%", 5 }, { Negate, 6 }, { "!", 6 }
        };

        /// <summary>
        /// One item of the reverse Polish order: a constant, a variable's name, a binary operator or a unary one.
        /// </summary>
        class Token
        {
            /// <summary>
            /// Exactly one of these four fields is set on each token. Evaluate checks Operand and
            /// Name first, then Unary, and treats anything else as a binary Operator.
            /// </summary>
            public IOperand Operand;
            public string Name;
            public Operator Operator;
            public string Unary;
        }

        List<Token> postfix;

        public object Evaluate(string expression, object sender, GetValueDelegate getValue)
        {
            Parse(expression);
            return Evaluate(sender, getValue);
        }

        /// <summary>
        /// Puts the expression into reverse Polish order; unbalanced parentheses or an unclosed quote throw.
        /// </summary>
        public void Parse(string expression)
        {
            postfix = ToRpn(expression ?? "");
        }

        /// <summary>
        /// The value of the parsed expression: the operand left when every operator has taken its operands.
        /// </summary>
        public object Evaluate(object sender, GetValueDelegate getValue)
        {
            // An empty or null expression leaves this stack empty, and the count check below then
            // throws.
            Stack<IOperand> values = new Stack<IOperand>();
            foreach (Token t in postfix)
            {
                // Names are resolved only here, through getValue, so a variable's value is read at
                // evaluation time and not at parse time.
                if (t.Operand != null || t.Name != null)
                    values.Push(t.Name != null ? Operand.Of(getValue(sender, t.Name)) : t.Operand);
                else if (t.Unary == Negate)
                    values.Push(new ArithmeticOperator('-').Eval(new NumberOperand { Value = 0 }, Pop(values)));
                else if (t.Unary != null)
                    values.Push(new ComparisonOperator("==").Eval(Pop(values), new BoolOperand { Value = false }));
                else
                {
                    // The right operand was pushed last, so it is popped first; for "7 - 2" this
                    // gives 7 - 2 and not 2 - 7.
                    IOperand rhs = Pop(values);
                    values.Push(t.Operator.Eval(Pop(values), rhs));
                }
            }
            // Operands with no operator between them, such as "1 2", leave two values and throw
            // here.
            if (values.Count != 1)
                throw new RPN_Exception("Invalid expression: an operator is missing");
            return values.Pop().Value;
        }

        static IOperand Pop(Stack<IOperand> values)
        {
            if (values.Count == 0)
                throw new RPN_Exception("Invalid expression: an operand is missing");
            return values.Pop();
        }

        static string SymbolAt(string s, int i)
        {
            foreach (string symbol in Symbols)
                if (string.CompareOrdinal(s, i, symbol, 0, symbol.Length) == 0)
                    return symbol;
            return null;
        }

        static Token OperatorToken(string op)
        {
            if (op == Negate || op == "!")
                return new Token { Unary = op };
            if ("+-*/%".Contains(op))
                return new Token { Operator = new ArithmeticOperator(op) };
            if (op == "&&" || op == "||")
                return new Token { Operator = new LogicalOperator(op) };
            return new Token { Operator = new ComparisonOperator(op) };
        }

        /// <summary>
        /// A binary operator first sends to the output every stacked operator of equal or higher
        /// precedence down to the nearest "(".
        /// </summary>
        static void PushOperator(string op, Stack<string> ops, List<Token> output)
        {
            // a unary operator takes the operand that follows it, so nothing before it is finished yet
            while (op != Negate && op != "!" && ops.Count > 0 && ops.Peek() != "(" && Precedence[ops.Peek()] >= Precedence[op])
                output.Add(OperatorToken(ops.Pop()));
            ops.Push(op);
        }

        static List<Token> ToRpn(string s)
        {
            List<Token> output = new List<Token>();
            Stack<string> ops = new Stack<string>();
            // True at the start, after "(" and after any operator. That is where a "-" means
            // negation, as in "-x", "(-x)" or "2*-3".
            bool expectOperand = true;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                string symbol = SymbolAt(s, i);
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (c == '(')
                {
                    ops.Push("(");
                    i++;
                    expectOperand = true;
                    continue;
                }
                if (c == ')')
                {
                    while (ops.Count > 0 && ops.Peek() != "(")
                        output.Add(OperatorToken(ops.Pop()));
                    if (ops.Count == 0)
                        throw new RPN_Exception("Unbalanced ')' in " + s);
                    ops.Pop();
                    i++;
                    // After ")" an operand has just been completed, so "(a) - b" is read as a
                    // subtraction.
                    expectOperand = false;
                    continue;
                }
                if (symbol != null)
                {
                    if (expectOperand && symbol == "-")
                        symbol = Negate;
                    PushOperator(symbol, ops, output);
                    // Negate is three letters long but stands for a single "-" in the text.
                    i += symbol == Negate ? 1 : symbol.Length;
                    expectOperand = true;
                    continue;
                }
                if (c == '\'' || c == '"' || c == '[')
                {
                    // The text runs to the next matching closing character, with no escape. A
                    // bracketed name may contain spaces: "[Unit Price]" becomes the variable name
                    // "Unit Price".
                    int end = s.IndexOf(c == '[' ? ']' : c, i + 1);
                    if (end < 0)
                        throw new RPN_Exception("Unclosed " + c + " in " + s);
                    string text = s.Substring(i + 1, end - i - 1);
                    output.Add(c == '[' ? new Token { Name = text } : new Token { Operand = new TextOperand { Value = text } });
                    i = end + 1;
                    expectOperand = false;
                    continue;
                }
                int start = i;
                // A bare word ends at whitespace, a parenthesis, a quote, "[" or the start of an
                // operator. Every other character was handled above, so the word is never empty
                // and the scan always moves forward.
                while (i < s.Length && !char.IsWhiteSpace(s[i]) && "()'\"[".IndexOf(s[i]) < 0 && SymbolAt(s, i) == null)
                    i++;
                string word = s.Substring(start, i - start);
                if (word.Equals("and", StringComparison.OrdinalIgnoreCase) || word.Equals("or", StringComparison.OrdinalIgnoreCase))
                {
                    // Only "and" has three letters, so it maps to "&&" and "or" maps to "||". Both
                    // are matched without regard to case.
                    PushOperator(word.Length == 3 ? "&&" : "||", ops, output);
                    expectOperand = true;
                    continue;
                }
                bool flag;
                object number = NumberOperand.Read(word);
                // A boolean word is checked before a number. Anything that is neither becomes a
                // variable name.
                if (bool.TryParse(word, out flag))
                    output.Add(new Token { Operand = new BoolOperand { Value = flag } });
                else if (number != null)
                    output.Add(new Token { Operand = new NumberOperand { Value = number } });
                else
                    output.Add(new Token { Name = word });
                expectOperand = false;
            }
            // Any "(" left on the stack here was never closed.
            while (ops.Count > 0)
            {
                string op = ops.Pop();
                if (op == "(")
                    throw new RPN_Exception("Unbalanced '(' in " + s);
                output.Add(OperatorToken(op));
            }
            return output;
        }
    }
}
