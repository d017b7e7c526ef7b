/*
 * Holds post-edit hooks. Each hook is a static method tagged with
 * FunctionTypeAttribute(FunctionTypes.PostEdit) that takes one CParameterDataList, whose expected
 * size is given by ListSizeAttribute. Each method reads integer or string values at fixed
 * positions in that list, then toggles ParameterStateFlags bits (mostly Hidden) or writes IntValue
 * on other positions of the same list. The methods share no state, so the position of each entry
 * is the whole contract with the caller that fills the list. Every method returns true on all
 * paths, and bad input surfaces only as an exception from indexing or parsing.
 */
using System;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec5757_7_CS
{
    /// <summary>
    /// Contains only static methods and keeps no instance state.
    /// </summary>
    public class CPostEdit
    {
        /// <summary>
        /// Compares a_params[0] and a_params[1] as integers and sets or clears, on a_params[2], the
        /// flags named in the text of a_params[3]. Without a '-' in the text, equal values set the
        /// flags and unequal values clear them; with a '-', the sense is inverted.
        /// </summary>
        [FunctionTypeAttribute(FunctionTypes.PostEdit)]
        static public bool PostEditModifyFlagOnValue([ListSizeAttribute(4)]CParameterDataList a_params)
        {
            // Its presence anywhere in the flag text marks an inverted rule.
            const string EALWAYS = "-";

            bool alwaysOn;

            int nIndex;
            string strDestFlag;
            ParameterStateFlags desFlag;

            alwaysOn = false;
            // Whitespace is trimmed first so that spaces around the text cannot shield a leading
            // or trailing '-' from the dash trim below.
            strDestFlag = a_params[3].Value.Trim();

            nIndex = strDestFlag.IndexOf(EALWAYS);

            // alwaysOn ends up true only when no '-' occurs at all, because IndexOf scans the
            // whole string while the later Trim strips dashes only at the ends.
            if (nIndex < 0)
            {
                alwaysOn = true;
            }
            strDestFlag = strDestFlag.Trim(EALWAYS.ToCharArray());
            // Names joined with '|' become the comma form that Enum.Parse accepts, and the parsed
            // names are OR-ed together, so "A|B" yields A | B. Matching ignores case, and an
            // unknown name or a text made only of dashes throws ArgumentException.
            desFlag = (ParameterStateFlags)Enum.Parse(typeof(ParameterStateFlags), strDestFlag.Replace("|", ", "),true);

            // Example: with text "-Hidden" and both values 2, alwaysOn is false, so Hidden is
            // cleared on a_params[2]; if a_params[1] is 3 instead, Hidden is set.
            if (a_params[0].IntValue == a_params[1].IntValue)
            {
                if (alwaysOn)
                {
                    // Only the parsed bits change; the OR and AND-NOT leave every other flag on
                    // a_params[2] as it was.
                    a_params[2].flags |= desFlag;
                }
                else
                {
                    a_params[2].flags &= ~desFlag;
                }
            }
            else
            {
                if (alwaysOn)
                {
                    a_params[2].flags &= ~desFlag;
                }
                else
                {
                    a_params[2].flags |= desFlag;
                }
            }
            return true;
        }
        /// <summary>
        /// gets called after Enable for FB_Pigo is changed
        /// </summary>
        [FunctionTypeAttribute(FunctionTypes.PostEdit)]
        static public bool PostEditCheckDependencies([ListSizeAttribute(10)]CParameterDataList a_params)
        {
            // Inputs a to e come from positions 0 to 4, and positions 5 to 9 are outputs, so the
            // list must hold at least 10 entries.
            int a, b, c, d, e;
            int MinimumLimit, MinimumLimitUnit, MaximumLimit, MaximumLimitUnit, ExtendAccess;
            a = a_params[0].IntValue;
            b = a_params[1].IntValue;
            c = a_params[2].IntValue;
            d = a_params[3].IntValue;
            e = a_params[4].IntValue;

            // Output positions: 5 and 8 are the limits, 6 and 7 their units, and 9 receives an
            // access code.
            MinimumLimit = 5;
            MinimumLimitUnit = 6;
            MaximumLimit = 8;
            MaximumLimitUnit = 7;
            ExtendAccess = 9;

            // Each block is an independent if, so a value of a other than 0 or 1 matches none of
            // the first three and leaves the limits and ExtendAccess unchanged.
            if (a == 0) //-> PIGO Type = PI
            {
                a_params[MinimumLimit].flags &= ~ParameterStateFlags.Hidden;
                a_params[MaximumLimit].flags &= ~ParameterStateFlags.Hidden;

                ///Extended Access
                if (e == 0)
                    a_params[ExtendAccess].IntValue = 0;
                else
                    a_params[ExtendAccess].IntValue = 3;
            }
            // ExtendAccess codes by case: a=0 gives 0 or 3, a=1 with b=1 gives 4 or 1, and a=1
            // with b=0 gives 5 or 2; the first of each pair applies when e is 0, the second for
            // any other e.
            if (a == 1 && b == 1) //PIGO- Type + PIGO Source = I sd
            {
                a_params[MinimumLimit].flags |= ParameterStateFlags.Hidden;
                a_params[MaximumLimit].flags &= ~ParameterStateFlags.Hidden;
                if (e == 0)
                    a_params[ExtendAccess].IntValue = 4;
                else
                    a_params[ExtendAccess].IntValue = 1;
            }
            if (a == 1 && b == 0) //PIGO- Type + PIGO Source = Param
            {
                a_params[MinimumLimit].flags |= ParameterStateFlags.Hidden;
                a_params[MaximumLimit].flags |= ParameterStateFlags.Hidden;
                if (e == 0)
                    a_params[ExtendAccess].IntValue = 5;
                else
                    a_params[ExtendAccess].IntValue = 2;
            }
            // With a, b and c all 1, only d decides the units: d=0 hides both, d=1 hides only the
            // minimum unit, and any other d leaves both as they were.
            if (a == 1 && b == 1 && c == 1 && d == 0)
            {
                a_params[MinimumLimitUnit].flags |= ParameterStateFlags.Hidden;
                a_params[MaximumLimitUnit].flags |= ParameterStateFlags.Hidden;
            }
            ///PIGO Type != PIGO-
            if (a == 0 || b == 0 || c == 0)
            {
                // This runs whenever any of a, b or c is 0, so a=1, b=0 shows both units even
                // though both limits were hidden above.
                a_params[MinimumLimitUnit].flags &= ~ParameterStateFlags.Hidden;
                a_params[MaximumLimitUnit].flags &= ~ParameterStateFlags.Hidden;
            }
            ///PIGO Type and Source = PIGO- and Limit = % and Unit = %
            if (a == 1 && b == 1 && c == 1 && d == 1)
            {
                a_params[MinimumLimitUnit].flags |= ParameterStateFlags.Hidden;
                a_params[MaximumLimitUnit].flags &= ~ParameterStateFlags.Hidden;
            }
            return true;
        }
           /// <summary>
        /// Gets called after Serial Number is changed
        /// Resets TopLab if Serial Number is changed by user and resets Serial Number to old value if changes are not applied.
        /// </summary>
        [FunctionTypeAttribute(FunctionTypes.PostEdit)]
        static public bool SerialNumberChanged([ListSizeAttribute(3)]CParameterDataList a_params)
        {
            // Any difference between positions 0 and 1 zeroes position 2; equal values leave it
            // untouched.
            if (a_params[0].IntValue != a_params[1].IntValue)
            {
                a_params[2].IntValue = 0;
            }

            // Copying position 1 into position 0 makes the two equal, so a later call without a
            // new edit does not reset position 2 again.
            a_params[0].IntValue = a_params[1].IntValue;
            return true;
        }

        /// <summary>
        /// Reads ten integer inputs from positions 1 to 10 or 11 to 20, chosen by position 0. It
        /// then sets visibility on positions 21 to 38 and writes a mode code into position 39,
        /// using the same 0/3, 4/1, 5/2 code pairs as PostEditCheckDependencies.
        /// </summary>
        [FunctionTypeAttribute(FunctionTypes.PostEdit)]
        static public bool PostEditCheckDependencies200([ListSizeAttribute(40)]CParameterDataList a_params)
        {
            // Only a value of exactly 1 at position 0 shifts the inputs to 11 to 20; any other
            // value reads 1 to 10.
            int startParameters = 1;

            // MainOffsetMode here is an input read from position 10 or 20, distinct from
            // MainOffsetMode_zd, which is an output position.
            int IONumber, TypeOfService, SS_SR, IPV202, TC, OS_SR, PositonerMode, AdaptationRequest, AdjustType, MainOffsetMode;

            //Check wether wizard was used
            if (a_params[0].IntValue == 1)
                startParameters = startParameters + 10;

            //read values
            IONumber = a_params[startParameters + 0].IntValue;
            TypeOfService = a_params[startParameters + 1].IntValue;
            SS_SR = a_params[startParameters + 2].IntValue;
            IPV202 = a_params[startParameters + 3].IntValue;
            TC = a_params[startParameters + 4].IntValue;
            OS_SR = a_params[startParameters + 5].IntValue;
            PositonerMode = a_params[startParameters + 6].IntValue;
            AdaptationRequest = a_params[startParameters + 7].IntValue;
            AdjustType = a_params[startParameters + 8].IntValue;
            MainOffsetMode = a_params[startParameters + 9].IntValue;

            //set indexes of the parameters
            startParameters = 21;

            // Output positions run from 21 to 39 in declaration order, for example FB_SC_zd = 22
            // and MainOffsetMode_zd = 39. The reset of startParameters to 21 makes them
            // independent of the input offset.
            int FB_OPR_zd, FB_SC_zd, CO_PID_zd, SC_CTR_zd, OPR_zd, EXdiags_zd, SCDC_zd, OP_OP2_zd, SimulEnable_zd, StroLim_zd, FC_POS_zd, FO_POS_zd, IV201_zd, IONo_zd, NrEndAct_zd, ContactOS_zd, ContactSS_zd, MainOffset_zd, MainOffsetMode_zd;
            FB_OPR_zd = startParameters + 0;
            FB_SC_zd = startParameters + 1;
            CO_PID_zd = startParameters + 2;
            SC_CTR_zd = startParameters + 3;
            OPR_zd = startParameters + 4;
            EXdiags_zd = startParameters + 5;
            SCDC_zd = startParameters + 6;
            OP_OP2_zd = startParameters + 7;
            SimulEnable_zd = startParameters + 8;
            StroLim_zd = startParameters + 9;
            FC_POS_zd = startParameters + 10;
            FO_POS_zd = startParameters + 11;
            IV201_zd = startParameters + 12;
            IONo_zd = startParameters + 13;
            NrEndAct_zd = startParameters + 14;
            ContactOS_zd = startParameters + 15;
            ContactSS_zd = startParameters + 16;
            MainOffset_zd = startParameters + 17;
            MainOffsetMode_zd = startParameters + 18;

            //IONumber & AdjustType
            if (IONumber == 0)
            {
                // Codes for position 39: IONumber 0 gives 0 or 3, IONumber 1 with TypeOfService 1
                // gives 4 or 1, and IONumber 1 otherwise gives 5 or 2; the first of each pair
                // applies when AdjustType is 0. IONumber values other than 0 or 1 leave both
                // FB_SC_zd and position 39 unchanged.
                a_params[FB_SC_zd].flags &= ~ParameterStateFlags.Hidden;
                if (AdjustType == 0)
                    a_params[MainOffsetMode_zd].IntValue = 0;
                else
                    a_params[MainOffsetMode_zd].IntValue = 3;
            }
            if (IONumber == 1)
            {
                a_params[FB_SC_zd].flags |= ParameterStateFlags.Hidden;
                // The unbraced else holds the whole inner if-else on AdjustType, so any
                // TypeOfService other than 1 leads to codes 5 and 2.
                if (TypeOfService == 1)
                {
                    if (AdjustType == 0)
                        a_params[MainOffsetMode_zd].IntValue = 4;
                    else
                        a_params[MainOffsetMode_zd].IntValue = 1;
                }
                else
                    if (AdjustType == 0)
                        a_params[MainOffsetMode_zd].IntValue = 5;
                    else
                        a_params[MainOffsetMode_zd].IntValue = 2;
            }

            //IONumber & TypeOfService
            if (IONumber == 1 && TypeOfService == 1)
            {
                // From here on each check has an else branch, so every IONumber value sets these
                // flags one way or the other; for example, IONumber 2 shows SC_CTR_zd and OPR_zd.
                a_params[SC_CTR_zd].flags |= ParameterStateFlags.Hidden;
                a_params[OPR_zd].flags |= ParameterStateFlags.Hidden;
            }
            else
            {
                a_params[SC_CTR_zd].flags &= ~ParameterStateFlags.Hidden;
                a_params[OPR_zd].flags &= ~ParameterStateFlags.Hidden;
            }

            //AdjustType
            if (AdjustType == 0)
            {
                // AdjustType 0 shows FB_OPR_zd and FO_POS_zd and hides SCDC_zd; any other value
                // flips all three.
                a_params[FB_OPR_zd].flags &= ~ParameterStateFlags.Hidden;
                a_params[SCDC_zd].flags |= ParameterStateFlags.Hidden;
                a_params[FO_POS_zd].flags &= ~ParameterStateFlags.Hidden;
            }
            else
            {
                a_params[FB_OPR_zd].flags |= ParameterStateFlags.Hidden;
                a_params[SCDC_zd].flags &= ~ParameterStateFlags.Hidden;
                a_params[FO_POS_zd].flags |= ParameterStateFlags.Hidden;
            }

            //IPV202
            if (IPV202 == 0)
            {
                a_params[CO_PID_zd].flags &= ~ParameterStateFlags.Hidden;
                a_params[EXdiags_zd].flags |= ParameterStateFlags.Hidden;
            }
            else
            {
                a_params[CO_PID_zd].flags |= ParameterStateFlags.Hidden;
                a_params[EXdiags_zd].flags &= ~ParameterStateFlags.Hidden;
            }

            //IONumber & TypeOfService
            if (IONumber == 0 || (IONumber == 1 && TypeOfService == 1))
                a_params[IV201_zd].flags &= ~ParameterStateFlags.Hidden;
            else
                a_params[IV201_zd].flags |= ParameterStateFlags.Hidden;

            //IONumber & TypeOfService & TC
            if (IONumber == 0 || TypeOfService == 0 || TC == 1)
                a_params[SimulEnable_zd].flags &= ~ParameterStateFlags.Hidden;
            else
                a_params[SimulEnable_zd].flags |= ParameterStateFlags.Hidden;

            //MainOffsetMode & IONumber & TypeOfService
            if (MainOffsetMode == 0 || IONumber == 0 || (IONumber == 1 && TypeOfService == 0))
            {
                // Trace: MainOffsetMode 1, IONumber 1 and TypeOfService 1 fail every clause, so
                // ContactSS_zd and MainOffset_zd are hidden; changing TypeOfService to 0 shows
                // both.
                a_params[ContactSS_zd].flags &= ~ParameterStateFlags.Hidden;
                a_params[MainOffset_zd].flags &= ~ParameterStateFlags.Hidden;
            }
            else
            {
                a_params[ContactSS_zd].flags |= ParameterStateFlags.Hidden;
                a_params[MainOffset_zd].flags |= ParameterStateFlags.Hidden;
            }

            //PositonerMode & AdaptationRequest
            if (PositonerMode == 1 || AdaptationRequest == 0)
                a_params[ContactOS_zd].flags &= ~ParameterStateFlags.Hidden;
            else
                a_params[ContactOS_zd].flags |= ParameterStateFlags.Hidden;

            //IONumber
            if (IONumber == 0)
                a_params[StroLim_zd].flags &= ~ParameterStateFlags.Hidden;
            else
                a_params[StroLim_zd].flags |= ParameterStateFlags.Hidden;

            //IONumber & TypeOfService & SS_SR
            if (IONumber == 1 && TypeOfService == 0 && SS_SR == 1)
                a_params[OP_OP2_zd].flags |= ParameterStateFlags.Hidden;
            else
                a_params[OP_OP2_zd].flags &= ~ParameterStateFlags.Hidden;

            //PositonerMode
            if (PositonerMode == 0)
                a_params[NrEndAct_zd].flags |= ParameterStateFlags.Hidden;
            else
                a_params[NrEndAct_zd].flags &= ~ParameterStateFlags.Hidden;

            //(IONumber & (IPV202 or OS_SR)) or (IONumber & TypeOfService)
            if ((IONumber == 0 && (IPV202 == 0 || OS_SR == 1)) || (IONumber == 1 && TypeOfService == 1))
                a_params[IONo_zd].flags &= ~ParameterStateFlags.Hidden;
            else
                a_params[IONo_zd].flags |= ParameterStateFlags.Hidden;

            //IONumber & TypeOfService
            if (IONumber == 0 || (IONumber == 1 && TypeOfService == 0))
                a_params[FC_POS_zd].flags &= ~ParameterStateFlags.Hidden;
            else
                a_params[FC_POS_zd].flags |= ParameterStateFlags.Hidden;

            // Every check above writes its own positions, so their order does not matter. For
            // instance, IONo_zd is shown for IONumber 0 with IPV202 1 only when OS_SR is 1.
            return true;
        }
    }
}
