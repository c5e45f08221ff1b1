/*
 * Evaluates and edits option strings: boolean expressions over option names joined by AND, OR, NOT
 * and parentheses, with / also meaning AND. SolveOptionString rewrites the expression as
 * arithmetic text: a selected option becomes 1, any other name 0, AND becomes * and OR becomes +.
 * It then collapses parenthesised groups innermost first, flips the digit after each NOT and
 * passes the result to Evaluator.EvalToInteger, and a non-zero value means the string passes. The
 * overloads differ only in where the selected names come from, by default the OptionName column of
 * the SolveOptions table in MasterData. The other methods tokenise with BreakStringToArray,
 * rebuild strings, swap or count codes, look up MasterOptions descriptions, check syntax and merge
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTROBlackpointGeneral.Tools;
using LANROTROBlackpointGeneral.Tools.Extensions;
using VelnoVex.EntityFramework;
using VelnoVex.ErrorControls;
using RenlaDex;

namespace VelnoVex.Tools
{
    public static class OptionStringTools
    {
        /// <summary>
        /// Extension entry point: every option listed in the SolveOptions table of
        /// MasterData.MasterOptionsDataSet counts as selected. The Result built here is replaced by
        /// the one the overload returns.
        /// </summary>
        public static Result SolveOptionString(this string os, bool deferredLogging = false)
        {
            Result rv = new Result();
            rv.Success = true;

            DataTable dtOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];

            rv = SolveOptionString(os, dtOptions, deferredLogging);

            return rv;
        }

        public static Result SolveOptionString(string os, DataTable dtSolveOptions, bool deferredLogging = false)
        {
            Result rv = new Result();
            rv.Success = true;

            // Every row's OptionName becomes a selected option; row order does not matter because
            // the names are re-sorted by length later.
            DataView options = new DataView(dtSolveOptions);

            ArrayList OptionsAvailable = new ArrayList();

            for (int i = 0; i < options.Count; i++)
            {
                String optName = options[i]["OptionName"].ToString();
                OptionsAvailable.Add(optName);

            }
            // A thrown exception is logged as a warning and yields a failed Result.
            try
            {
                rv = SolveOptionString(os, OptionsAvailable, deferredLogging);
            }
            catch
            {
                rv.Success = false;
                // This warning is written even when deferredLogging is true; the flag governs only
                // the error logged inside the string overload.
                SBErrorLog.CreateEntryAndNotify(eErrorType.Warning, "TOOLS", "OPTIONSTRING", "problem solving optionstring: " + os);
            }

            return rv;
        }

        /// <summary>
        /// Evaluates os with the names in SelectedOptions treated as true and every other name as
        /// false. Success is true only when evaluation works and gives a non-zero value. A false
        /// expression and an evaluation failure both give Success false, but only a failure sets
        /// Message. A null os throws at the length check, and SelectedOptions is reordered in
        /// place, longest names first.
        /// </summary>
        public static Result SolveOptionString(string os, ArrayList SelectedOptions, bool deferredLogging = false)
        {
            Result rv = new Result();

            if (os.Length < 1)
            {
                rv.Success = true;
                return rv; // Empty string.  Assume the options to be already solved.
            }

            string originalOptionString = os;
            int optionPassed = 1; // always bring along optionstrings that use no options
            
            // Operator words are rewritten before option names are matched: A and (B or C) becomes
            // A * (B + C), and A/B becomes A * B.
            os = os.Trim();
            os = os.Replace("  ", " ");
            os = os.Replace("/", " * ");
            os = os.Replace(" and ", " * ");
            os = os.Replace(" AND ", " * ");
            os = os.Replace(" or ", " + ");
            os = os.Replace(" OR ", " + ");
            // Both Definitions names are fixed to digits here, before any option-name matching can
            // touch them.
            os = os.Replace(Definitions.OPTNAME_ALWAYS, "1");
            os = os.Replace(Definitions.OPTNAME_NEVER, "0");

            // With A and B selected, A * (B + C) becomes 1 * (1 + 0); see ReplaceWithOptions.
            ReplaceWithOptions(ref os, SelectedOptions);

            // Groups are solved first, then any NOT left outside them: 1 * (1 + 0) becomes 1 * 1,
            // which evaluates to 1.
            os = SolveGrouping(os);
            os = EvaluateNOTs(os);

            bool successfulEvaluation = true;
            try
            {
                optionPassed = Evaluator.EvalToInteger(os, ref successfulEvaluation);
            }
            catch
            {
                successfulEvaluation = false;
            }

            if (!successfulEvaluation)
            {
                string errorMessage = string.Format("Failure evaluating string.\nBefore: ({0}) After: ({1})", originalOptionString, os);
                rv.Message = errorMessage;
                rv.Success = false;
                if (!deferredLogging)
                {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "TOOLS", "OPTIONSTRING", errorMessage);
                }
            }
            else
            {
                // Any non-zero value passes, since OR is addition and 1 + 1 gives 2.
                rv.Success = optionPassed!=0;
            }

            return rv;
        }

        /// <summary>
        /// Replaces each innermost parenthesised group with its evaluated integer. A group counts
        /// as innermost when the first ) comes before the next (; otherwise the search moves to
        /// that next (. Example: ((1 + 0) * 1) skips the outer (, replaces (1 + 0) with 1, then
        /// solves (1 * 1) to 1. When no ) remains the string stops changing, so the loop runs to
        /// the 100-pass cap and the original string is returned.
        /// </summary>
        private static string SolveGrouping(string os)
        {
            int firstParen = os.IndexOf("(");

            string originalString = os;
            int loopCount = 0;
            while (firstParen > -1)
            {
                loopCount++;
                if (loopCount > 100)
                {
                    // something isn't working right.
                    os = originalString;
                    break;
                }

                int nextParen = os.IndexOf("(", firstParen + 1);
                int closingParen = os.IndexOf(")");

                if (closingParen > -1)
                {
                    if (closingParen < nextParen || nextParen == -1)
                    {
                        string nest = "";
                        int nestResult = 1;
                        bool evaluateSuccess = true;
                        try
                        {
                            nest = os.Substring(firstParen, closingParen - firstParen + 1);
                            // NOTs inside the group are resolved first, so NOT 0 within it becomes
                            // 1 before evaluation.
                            string workingStep = EvaluateNOTs(nest);
                            nestResult = Evaluator.EvalToInteger(workingStep, ref evaluateSuccess);
                            // Replace substitutes every identical copy of the group, so repeated
                            // groups are solved together.
                            os = os.Replace(nest, nestResult.ToString());
                        }
                        catch
                        {
                            evaluateSuccess = false;
                        }

                        if (!evaluateSuccess)
                        {
                            SBErrorLog.CreateEntryAndNotify(eErrorType.Warning, "TOOLS", "OPTIONSTRING", "problem solving nest in optionstring: " + os);
                            // If the evaluator threw, nestResult still holds its starting value 1,
                            // so the failed group is replaced by 1 and the loop can move on.
                            os = os.Replace(nest, nestResult.ToString());
                        }
                        // The search restarts from the first ( because the replacement shifts
                        // positions.
                        firstParen = os.IndexOf("(");
                    }
                    else
                    {
                        firstParen = os.IndexOf("(", firstParen + 1);
                    }
                }
            }
            return os;
        }

        /// <summary>
        /// Resolves one NOT per pass. The string is split on NOT and the first digit after the
        /// first NOT, past any spaces, is flipped. The pieces are then rejoined without that NOT,
        /// and the later NOTs are put back. Example: 1 * NOT 0 splits into "1 * " and " 0", becomes
        /// 1 *  1 and evaluates to 1. When no digit follows, the NOT is still dropped and its
        /// operand is left as it was.
        /// </summary>
        private static string EvaluateNOTs(string os)
        {
            string workingString = "";
            string[] notSplitter = { "NOT" };

            string[] notSplit = os.Split(notSplitter, StringSplitOptions.None);

            while (notSplit.Length > 1)
            {
                workingString = "";

                string rest = notSplit[1].TrimStart();
                // lead keeps the spaces between NOT and its operand so the rebuilt text keeps its
                // spacing.
                string lead = notSplit[1].Substring(0, notSplit[1].Length - rest.Length);
                if (rest.StartsWith("0"))
                {
                    notSplit[1] = lead + "1" + rest.Substring(1);
                }
                else if (rest.Length > 0 && char.IsDigit(rest[0]))
                {
                    // The first digit after NOT and any spaces is flipped, so a positive value
                    // becomes 0.
                    notSplit[1] = lead + "0" + rest.Substring(1);
                }

                for (int splitCount = 0; splitCount < notSplit.Length; splitCount++)
                {
                    // Pieces 0 and 1 are joined directly, which removes the first NOT; NOT is put
                    // back before every later piece.
                    if (splitCount > 1)
                        workingString += "NOT";
                    workingString += notSplit[splitCount];
                }
                os = workingString;
                notSplit = os.Split(notSplitter, StringSplitOptions.None);
            }

            return os;
        }

        /// <summary>
        /// Turns os into digits and operators: each selected name becomes 1 by plain substring
        /// replacement, then every remaining word other than NOT, 1 and 0 becomes 0.
        /// </summary>
        private static void ReplaceWithOptions(ref string os, ArrayList OptionsUsedArray)
        {
            //
            // do longest names first so as not to hit a subset of another name
            //
            ReOrderStringArrayBasedOnLength(ref OptionsUsedArray);

            // Example of why the order matters: with AB and A selected, AB * A becomes 1 * 1,
            // whereas replacing A first would leave 1B * 1.
            for (int i = 0; i < OptionsUsedArray.Count; i++)
            {
                string optionToMatch = OptionsUsedArray[i].ToString();
                os = os.Replace(optionToMatch, "1");
            }

            // Words are found by splitting on operators, spaces and parentheses. Each other word
            // is replaced by 0 everywhere in os and the split is redone, ending after a pass that
            // replaces nothing. Example: 1 * C + D becomes 1 * 0 + 0.
            string splitCharacters = "+* ()";
            bool keepLooping = false;
            while (!keepLooping)
            {
                keepLooping = true;
                char[] splitChars = splitCharacters.ToCharArray();
                string[] stringsToSolve = os.Split(splitChars);

                for (int i = 0; i < stringsToSolve.Length; i++)
                {
                    if (stringsToSolve[i].Length > 0)
                    {
                        if (!stringsToSolve[i].Equals("NOT") && !stringsToSolve[i].Equals("1"))
                        {
                            if (!stringsToSolve[i].Equals("0"))
                            {
                                os = os.Replace(stringsToSolve[i], "0");
                                keepLooping = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the list by descending string length in place: for each position, any later item
        /// that is longer is swapped into it, and items are written back as their ToString text.
        /// Because the caller's ArrayList instance is changed, the list given to SolveOptionString
        /// comes back in this order.
        /// </summary>
        private static void ReOrderStringArrayBasedOnLength(ref ArrayList OptionsUsedArray)
        {
            for (int arrayIndex = 0; arrayIndex < OptionsUsedArray.Count; arrayIndex++)
            {
                for (int internalCheck = arrayIndex; internalCheck < OptionsUsedArray.Count; internalCheck++)
                {
                    string checkValue1 = OptionsUsedArray[arrayIndex].ToString();
                    string checkValue2 = OptionsUsedArray[internalCheck].ToString();
                    if (checkValue1.Length < checkValue2.Length)
                    {
                        //
                        // check 2 is larger, switch
                        //
                        OptionsUsedArray[arrayIndex] = checkValue2;
                        OptionsUsedArray[internalCheck] = checkValue1;
                    }
                }
            }
        }

        /// <summary>
        /// Same tokens as BreakStringToArray, returned as a string array.
        /// </summary>
        public static string[] BreakStringToStringArray(string os)
        {
            ArrayList options = BreakStringToArray(os);

            var newArray = options.ToArray().Select(x => x.ToString()).ToArray();

            return newArray;
        }

        /// <summary>
        /// Splits an option string into tokens: option names, AND, OR, NOT, and separate ( and )
        /// tokens, while + and * act only as separators and are dropped. Null, empty or the literal
        /// text OptionString give an empty list. Example: (A AND B) OR C becomes (, A, AND, B, ),
        /// OR, C.
        /// </summary>
        public static ArrayList BreakStringToArray(string os)
        {
            ArrayList options = new ArrayList();

            if (os == null)
                return options;

            if (os.Length < 1)
                return options;

            if (os.Equals("OptionString"))
            {
                return options;
            }
            else
            {
                // Padding the parentheses with spaces helps split them off. Any ( still leading or
                // ) still trailing a piece is peeled off below, and empty pieces from doubled
                // spaces are skipped.
                os = os.Replace(")", ") ");
                os = os.Replace("(", " (");

                string splitCharacters = "+* ";
                char[] splitChars = splitCharacters.ToCharArray();
                string[] aryStrings = os.Split(splitChars);
                for (int i = 0; i < aryStrings.Length; i++)
                {
                    while (aryStrings[i].StartsWith("("))
                    {
                        options.Add("(");
                        aryStrings[i] = aryStrings[i].Substring(1, aryStrings[i].Length - 1);
                    }
                    // Closing parentheses are counted first and added after the name so the token
                    // order matches the text: B)) gives B, ), ).
                    int closeCount = 0;
                    while (aryStrings[i].EndsWith(")"))
                    {
                        closeCount++;
                        aryStrings[i] = aryStrings[i].Substring(0, aryStrings[i].Length - 1);
                    }
                    if (aryStrings[i].Length > 0)
                    {
                        options.Add(aryStrings[i]);
                    }
                    for (int j = 0; j < closeCount; j++)
                    {
                        options.Add(")");
                    }
                }
            }


            return options;
        }

        /// <summary>
        /// Searches the option string for number of occurrences of a optionCode.
        /// </summary>
        /// <param name="optionString"></param>
        /// <param name="searchCode"></param>
        /// <returns></returns>
        public static int SearchOptionCode(string optionString, string searchCode)
        {
            // Counts tokens equal to searchCode exactly and case-sensitively, so longer names
            // containing it do not count: A AND (A OR AB) with A gives 2.
            int foundSearchCode = 0;

            ArrayList splitString = OptionStringTools.BreakStringToArray(optionString);
            foreach (string s in splitString)
            {
                if (s == searchCode)
                {   
                    foundSearchCode++;
                }
            }

            return foundSearchCode;
        }

        /// <summary>
        /// Replaces all occurrences of an Option Code in an option string.
        /// </summary>
        /// <param name="optionString">The option string to remap.</param>
        /// <param name="searchCode">A single option code that needs to be replaced with a new option code.</param>
        /// <param name="replaceCode">The replacement option code.</param>
        /// <param name="adjustJoinerCase">Set to true, changes join keys (AND, OR, And) to all uppercase when adjusting.  False by default.</param>
        public static string ReplaceOptionCode(string optionString, string searchCode, string replaceCode)
        {
            // Delegates with the joiners' case left unchanged.
            return ReplaceOptionCode(optionString, searchCode, replaceCode, false);
        }

        /// <summary>
        /// Replaces whole tokens only, so replacing A leaves AB alone; with adjustJoinerCase, and,
        /// or and not in any case become upper case. The result is rebuilt by BuildStringFromArray,
        /// which normalises spacing and drops any + or * separators.
        /// </summary>
        public static string ReplaceOptionCode(string optionString, string searchCode, string replaceCode, bool adjustJoinerCase)
        {
            ArrayList osArray = OptionStringTools.BreakStringToArray(optionString);

            for (int i = 0; i < osArray.Count; i++)
            {
                if (osArray[i].ToString() == searchCode)
                {
                    osArray[i] = replaceCode;
                }
                else if (adjustJoinerCase)
                {
                    if (String.Compare(osArray[i].ToString(), "and", true) == 0 ||
                        String.Compare(osArray[i].ToString(), "or", true) == 0  ||
                        String.Compare(osArray[i].ToString(), "not", true) == 0)
                    {
                        osArray[i] = osArray[i].ToString().ToUpper();
                    }
                }
            }

            return OptionStringTools.BuildStringFromArray(osArray);
        }

        /// <summary>
        /// Joins tokens with single spaces but none after ( or before ): (, A, OR, B, ), AND, C
        /// gives (A OR B) AND C. Before a ) is appended, the trailing space left by the previous
        /// token is trimmed.
        /// </summary>
        public static string BuildStringFromArray(ArrayList osArray)
        {
            string os = "";
            foreach (string s in osArray)
            {
                //
                // don't add space between option and parens
                //          "(AUG )"
                //
                if (s.ToString() == "(" || s.ToString() == ")")
                {
                    if (s.ToString() == "(")
                    {
                        os += string.Format("{0}", s);
                    }
                    else
                    {
                        os = os.Trim();
                        os += string.Format("{0} ", s);
                    }
                }
                else
                {
                    os += string.Format("{0} ", s);
                }
            }

            os = os.Trim();

            return os;
        }

        /// <summary>
        /// Builds a readable form in which parentheses and upper-case AND, OR and NOT are kept.
        /// Every other token is replaced by its MasterOptions description, or kept as is when none
        /// is found. Tokens are joined by single spaces, so parentheses stay spaced, unlike
        /// BuildStringFromArray's output.
        /// </summary>
        public static string GetDescriptionStringFromOptionString(string optionString)
        {
            string descriptions = string.Empty;
            //Convert the option string to an array.
            string[] optionArray = OptionStringTools.BreakStringToStringArray(optionString);

            //Extract the option description.
            for (int i = 0; i < optionArray.Length; i++)
            {
                if (optionArray[i] == "(" || 
                    optionArray[i] == ")" ||
                    optionArray[i] == "AND" ||
                    optionArray[i] == "OR" ||
                    optionArray[i] == "NOT") //If the token is a parenthesis, AND, OR or NOT.
                {
                    descriptions = String.Format("{0} {1}", descriptions, optionArray[i]); //Then just add the symbol.
                }
                else
                {
                    var description = OptionStringTools.GetDescriptionFromOptionCode(optionArray[i]);
                    descriptions = string.Format("{0} {1}", descriptions, (!string.IsNullOrEmpty(description)) ? description : optionArray[i]);
                }
            }

            //Return the converted string.
            return descriptions.Trim(new[] { ' ' });
        }

        /// <summary>
        /// Scans the MasterOptions table, fetched on every call, for the first row whose OptionName
        /// equals optionCode exactly and returns its Description; an empty string means no row
        /// matched.
        /// </summary>
        public static string GetDescriptionFromOptionCode(string optionCode)
        {
            foreach (DataRow drMasterOptions in MasterData.GetDataTable("MasterOptions").Rows)
            {
                if (optionCode == drMasterOptions["OptionName"].ToString())
                {
                    optionCode = drMasterOptions["Description"].ToString();
                    return optionCode;
                }
            }
            
            return string.Empty;	
        }

        /// <summary>
        /// Returns each distinct token once, in first-seen order, leaving out AND, OR and NOT in
        /// any case; only those joiners are filtered, so parenthesis tokens are returned too.
        /// </summary>
        public static ArrayList ReturnOptionsUsedInString(string os)
        {
            ArrayList ary = BreakStringToArray(os);
            ArrayList returnArray = new ArrayList();

            for (int i = 0; i < ary.Count; i++)
            {
                if (!returnArray.Contains(ary[i]) && !IsJoinerString(ary[i].ToString()))
                {
                    returnArray.Add(ary[i]);
                }
            }
            return returnArray;
        }

        /// <summary>
        /// Case-insensitive, unlike IsOperand.
        /// </summary>
        private static bool IsJoinerString(string option)
        {
            bool isJoiner = false;
            if (option.ToUpper().Equals("NOT") || option.ToUpper().Equals("AND") || option.ToUpper().Equals("OR"))
                isJoiner = true;

            return isJoiner;
        }

        /// <summary>
        /// Anything other than upper-case AND, OR, NOT and the two parentheses counts as an
        /// operand; the comparison is case-sensitive.
        /// </summary>
        private static bool IsOperand(string token)
        {
            return !(token.Equals("AND") || 
                     token.Equals("OR")  || 
                     token.Equals("NOT") || 
                     token.Equals("(") || 
                     token.Equals(")"));
        }

        /// <summary>
        /// Checks only the shape of the expression, not whether the names exist. Parentheses are
        /// spaced out so they become separate tokens, the text is split on single spaces, and
        /// ValidateString checks each token against its neighbours.
        /// </summary>
        public static bool IsValidOptionString(string optionString)
        {
            // ensure there is a space between the parenthesis and any other characters
            optionString = Regex.Replace(optionString, @"(?!\s)\(", x => x + " ");
            optionString = Regex.Replace(optionString, @"(?<!\s)\(", x => " " + x);
            optionString = Regex.Replace(optionString, @"(?!\s)\)", x => " " + x);
            optionString = Regex.Replace(optionString, @"(?<!\s)\)", x => x + " ");

            optionString = optionString.Trim();

            optionString = optionString.ReplaceWhitespace(" ");

            var tokens = optionString.Split(' ');

            return ValidateString(tokens);
        }

        /// <summary>
        /// Walks the tokens once, keeping a stack of open parentheses. An operand must follow AND,
        /// OR, NOT or ( and be followed by AND, OR or ). AND and OR need an operand or ) before
        /// them and an operand, NOT or ( after them. NOT and ( may follow only AND, OR, NOT or (
        /// and cannot end the string or precede AND, OR or ). A ) needs a pending ( and an operand
        /// or ) before it. Example: A AND ( NOT B OR C ) passes; A B fails.
        /// </summary>
        private static bool ValidateString(string[] tokens)
        {
            var parenthesis = new Stack<string>();

            for (int i = 0; i < tokens.Length; i++)
            {
                // Only the current token is upper-cased; neighbours reach the helpers as written.
                var token = tokens[i].ToUpper();

                if (IsOperand(token))
                {
                    if (i > 0 && !RightIsPositive(tokens[i - 1])) return false;
                    if (i < tokens.Length - 1 && !LeftIsPositive(tokens[i + 1])) return false;
                }
                else if (token.Equals("AND") || token.Equals("OR"))
                {
                    if (i == 0 || RightIsPositive(tokens[i - 1])) return false;
                    if (i == tokens.Length - 1 || LeftIsPositive(tokens[i + 1])) return false;
                }
                else if (token.Equals("NOT") || token.Equals("("))
                {
                    // push the open paren onto the stack
                    if (token.Equals("(")) parenthesis.Push(token);
                    if (i > 0 && !RightIsPositive(tokens[i - 1])) return false;
                    if (i == tokens.Length - 1 || LeftIsPositive(tokens[i + 1])) return false;
                }

                else if (token.Equals(")"))
                {
                    // if we don't have a parenthesis at the top of
                    // the stack then it's not valid
                    if (!parenthesis.Any()) return false;

                    // remove top paren
                    parenthesis.Pop();

                    if (i == 0 || RightIsPositive(tokens[i - 1])) return false;
                    if (i != tokens.Length - 1 && !LeftIsPositive(tokens[i + 1])) return false;
                }

            }

            // Any ( left on the stack means a group was never closed.
            if (parenthesis.Any()) return false;

            return true;
        }

        /// <summary>
        /// True when the token may come directly after an operand or ), meaning AND, OR or ).
        /// </summary>
        private static bool LeftIsPositive(string token)
        {
            if (IsOperand(token)) return false;
            if (token.Equals("AND") || token.Equals("OR")) return true;
            if (token.Equals("NOT") || token.Equals("(")) return false;
            if (token.Equals(")")) return true;

            return true;
        }

        /// <summary>
        /// True when the token may come directly before an operand, NOT or (, meaning AND, OR, NOT
        /// or (.
        /// </summary>
        private static bool RightIsPositive(string token)
        {
            if (IsOperand(token)) return false;
            if (token.Equals("AND") || token.Equals("OR")) return true;
            if (token.Equals("NOT") || token.Equals("(")) return true;
            if (token.Equals(")")) return false;

            return true;
        }

        /// <summary>
        /// ANDs two strings, wrapping each side in parentheses so that its own ORs keep their
        /// meaning: A OR B with C gives (A OR B) AND (C). A null or empty side returns the other
        /// unchanged, and when both are empty the second is returned.
        /// </summary>
        public static string JoinOptionStrings(string firstString, string secondString)
        {
            string result;
            if (string.IsNullOrEmpty(firstString))
            {
                result = secondString;
            }
            else if (string.IsNullOrEmpty(secondString))
            {
                result = firstString;
            }
            else
            {
                result = "(" + firstString + ") AND (" + secondString + ")";
            }

            return result;
        }

        /// <summary>
        /// Merges two lists joined by delimeter. Each string is split on delimeter with one space
        /// on each side, duplicates are dropped, and the union is sorted with the default string
        /// comparison and rejoined the same way. Example: B OR A and A OR C with OR give A OR B OR
        /// C. Split always yields at least one piece, so Aggregate never sees an empty list.
        /// </summary>
        public static string CompressStrings(string one, string two, string delimeter)
        {
            var list1 = one.Split(new[] { " " + delimeter + " " }, StringSplitOptions.None);
            var list2 = two.Split(new[] { " " + delimeter + " " }, StringSplitOptions.None);
            var list = new List<string>();

            foreach (var l in list1)
            {
                if (!list.Contains(l))
                {
                    list.Add(l);
                }
            }

            foreach (var l in list2)
            {
                if (!list.Contains(l))
                {
                    list.Add(l);
                }
            }

            list.Sort();

            return list.Aggregate((i, j) => i + " " + delimeter + " " + j);
        }
    }
}
