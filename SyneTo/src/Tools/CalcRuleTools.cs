/*
 * Builds the list of calculation rules that can be offered for one kind of object, with a display
 * text for each. GetObjectFilteredCalcRuleTable walks the source rules in formula order. Unless
 * every rule is wanted, it first calls FillObjectParamTable to build the object's parameter names
 * and hands them to Evaluator.IsValidRule, which decides whether each formula is kept.
 * FillObjectParamTable gathers names from the common definition, the object's own definition, its
 * parents as given by ItemKeys, and a fixed set of level fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SyneTo.BOM;
using LANROTROBlackpointGeneral.Tools;

using SelraLin.EntityFramework;

namespace SyneTo.Tools
{
    public static class CalcRuleTools
    {
        /// <summary>
        /// Returns a new table with the source schema plus DisplayText, holding only rules with a
        /// non-empty formula that pass validation, in ascending Formula order; for example formula
        /// "A*B" with description "Area" shows as "A*B --&gt; {Area}". A rule that fails validation
        /// is left out, and if it is the selected one and has a description, its annotated text is
        /// passed back through invalidSelectedRule.
        /// </summary>
        public static DataTable GetObjectFilteredCalcRuleTable(DataTable dtSourceCalcRule, int selectedCalcRuleID, string objectType, CollectedMaterials collectedMats, bool showAllCalcRules, ref string invalidSelectedRule)
        {
            // Cleared first so a value from an earlier call never survives when the selected rule
            // is valid or absent.
            invalidSelectedRule = null;
            // Clone copies only the schema, so the result starts with no rows.
            DataTable dtFilteredCalcRule = dtSourceCalcRule.Clone();
            dtFilteredCalcRule.Columns.Add("DisplayText");
            DataView dvCalcRule = new DataView(dtSourceCalcRule);
            dvCalcRule.Sort = "Formula";
            DataTable dtMats = new DataTable();
            DataView dvMats = null;
            if (!showAllCalcRules)
            {
                FillObjectParamTable(ref dtMats, objectType);
                if (dtMats == null) { return dtFilteredCalcRule; }
                dvMats = new DataView(dtMats);
                // Longest parameter names come first in the view given to Evaluator.IsValidRule.
                dvMats.Sort = "NameLength DESC";
            }

            for (int k = 0; k < dvCalcRule.Count; k++)
            {
                bool addRule = false;
                string ruleDescription = dvCalcRule[k]["RuleDescription"].ToString();
                string ruleFormula = dvCalcRule[k]["Formula"].ToString();
                string origRuleFormula = ruleFormula;
                // Rules with an empty formula are skipped entirely, whatever their description or
                // ID.
                if (origRuleFormula.Length > 0)
                {
                    bool formulaValid = true;

                    if (!showAllCalcRules)
                    {
                        formulaValid = Evaluator.IsValidRule(origRuleFormula, dvMats);
                    }

                    if (formulaValid)
                    {
                        addRule = true;
                        if (ruleDescription.Length > 0)
                        {
                            ruleFormula += " --> {" + ruleDescription + "}";
                        }
                    }
                    else
                    {
                        // A selectedCalcRuleID of zero or less means no selection, so no rule is
                        // reported as invalid.
                        if (selectedCalcRuleID > 0)
                        {
                            if (selectedCalcRuleID == Convert.ToInt32(dvCalcRule[k]["RuleID"]) && ruleDescription.Length > 0)
                            {
                                ruleFormula += " --> {CANNOT BE EVALUATED!}";
                                invalidSelectedRule = ruleFormula;
                            }
                        }
                    }

                    if (addRule)
                    {
                        dtFilteredCalcRule.ImportRow(dvCalcRule[k].Row);
                        // ImportRow appends at the end, so the last row is the one just imported.
                        dtFilteredCalcRule.Rows[dtFilteredCalcRule.Rows.Count - 1]["DisplayText"] = ruleFormula;
                    }
                }
            }
            // Commits the imported rows and the DisplayText edits, so the returned table reports
            // no pending changes.
            dtFilteredCalcRule.AcceptChanges();
            return dtFilteredCalcRule;
        }

        /// <summary>
        /// Rebuilds the columns and appends one row per parameter name, with Value "1", except the
        /// level fields, whose Value is empty. Names are not de-duplicated, so a property found in
        /// more than one definition appears more than once.
        /// </summary>
        public static void FillObjectParamTable(ref DataTable dtObjParams, string itemName)
        {
            dtObjParams.Columns.Clear();
            dtObjParams.Columns.Add("Name");
            dtObjParams.Columns.Add("NameLength", typeof(Int32));
            dtObjParams.Columns.Add("Value");

            var dicItemDefs = VelnoVex.MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary;


            // Properties of the ACA_COMMON definition are added first, under their plain display
            // names.
            CollectedItemDefinitions catalog;
            if (dicItemDefs.TryGetValue(ItemKeys.EntityKey.ACA_COMMON.ToString(), out catalog))
            {
                foreach (var catProp in catalog.PropertyDictionary.Values.ToList())
                {
                    DataRow dr = dtObjParams.NewRow();
                    dr["Name"] = catProp.DisplayProperty;
                    dr["NameLength"] = catProp.DisplayProperty.Length;
                    dr["Value"] = "1";
                    dtObjParams.Rows.Add(dr);
                }
            }


            // Parents are found from the mapped program name, so only a name equal to one of
            // ItemKeys' enum names can yield parents.
            string progName = VelnoVex.MasterData.GetMappedProgramNameFromName(itemName);
            CollectedItemDefinitions catItem;
            if (VelnoVex.MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary.TryGetValue(progName, out catItem))
            {
                foreach (var catProp in catItem.PropertyDictionary.Values.ToList())
                {
                    DataRow drItem = dtObjParams.NewRow();
                    drItem["Name"] = catProp.DisplayProperty;
                    drItem["NameLength"] = catProp.DisplayProperty.Length;
                    drItem["Value"] = "1";
                    dtObjParams.Rows.Add(drItem);
                }
            }

            List<string> parentNames = ItemKeys.GetParentProgramNameFromProgramName(progName);

            if (parentNames.Count >= 1)
            {
                foreach (string pName in parentNames)
                {
                    CollectedItemDefinitions p;
                    if (VelnoVex.MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary.TryGetValue(pName, out p))
                    {
                        foreach (var catProp in p.PropertyDictionary.Values.ToList())
                        {
                            // Parent properties are qualified with the parent definition's name,
                            // for example "Width" on a definition named "ACA_WALL" becomes
                            // "Width@ACA_WALL", 14 characters long.
                            string pCode = string.Format("{0}@{1}", catProp.DisplayProperty, p.Name);
                            DataRow drItem = dtObjParams.NewRow();
                            drItem["Name"] = pCode;
                            drItem["NameLength"] = pCode.Length;
                            drItem["Value"] = "1";
                            dtObjParams.Rows.Add(drItem);
                        }
                    }
                }
            }

            // These five level fields are always added, whether or not any definition was found.
            List<string> createList = new List<string>();
            createList.Add("LevelID");
            createList.Add("LevelName");
            createList.Add("LevelElevation");
            createList.Add("LevelHeight");
            createList.Add("LevelDescription");

            foreach (string createname in createList)
            {
                DataRow dr = dtObjParams.NewRow();
                dr["Name"] = createname;
                dr["NameLength"] = dr["Name"].ToString().Length;
                dr["Value"] = string.Empty;
                dtObjParams.Rows.Add(dr);
            }
        }

    }
}
