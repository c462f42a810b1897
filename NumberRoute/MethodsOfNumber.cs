using System;
using System.IO;

namespace NumberRoute
{
    /// <summary>
    /// Static number helpers. getPrimeNumber reads PRIME_FILE from the working directory, joins all
    /// its lines with nothing between them and splits on commas. Numbers are therefore separated by
    /// commas alone, and a line break is not a separator: lines "2,3" and "5" join into "2,35".
    /// Each pick seeds a new Random with a tick count raised by one per pick, and the index range 0
    /// to PrimeList.Length - 1 is inclusive. The random helpers return a value between both bounds
    /// inclusive, given in either order. A single bound is paired with 0, so {5} gives 0 to 5 and
    /// {-3} gives -3 to 0. Elements past the second are ignored, and an empty array returns 0. Two
    /// calls with the same seed return the same value. createNumberString pads with leading zeros
    /// to DigitQty only for non-negative numbers: DigitQty 4 gives "0007" for 7 and "0123" for 123.
    /// Negative numbers come back as is.
    /// </summary>
    class MethodsOfNumber
    {
        // ・フレームワーク開発者向けプロパティの定義
        // |データ型||スコープ修飾子||プロパティ名||
        // |static String||private||PRIME_FILE||
        private static String PRIME_FILE = "Prime.txt";

        // ・メソッドの定義
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int[]||getPrimeNumber||int NumberQty
        public static int[] getPrimeNumber(int NumberQty)
        {
            // [宣言する()]<親>
            // {StreamReader}
            StreamReader PrimeFile = new StreamReader(PRIME_FILE);
            // {String} = ""
            String PrimeText = "";
            // [繰り返す()]<子>
            // loop{0 <= StreamReader.Peek(){}}
            for (; 0 <= PrimeFile.Peek(); )
            {
                // String||PrimeText||={PrimeText}+StreamReader.ReadLine(){}
                PrimeText = PrimeText + PrimeFile.ReadLine();
            }
            // </子>[]
            // StreamReader.Close(){}
            PrimeFile.Close();

            // {String[]} = String.Split(){','}
            String[] PrimeList = PrimeText.Split(',');
            // {int[]} = {int , NumberQty}
            int[] PrimeNumber = new int[NumberQty];
            // {Count} = 0
            int Count = 0;
            // {SeedValue} = {Environment.TickCount}{}
            int SeedValue = Environment.TickCount;
            // [繰り返す()]<子>
            // loop{Count < NumberQty} ; {Count++}
            for (; Count < NumberQty; Count++)
            {
                // {RandomNum} = createRandomNumber({SeedValue++} , {String[].Length - 1}){}
                int RandomNum = createRandomNumber(SeedValue++, new int[] { PrimeList.Length - 1 });
                // {PrimeNumber[Count]} = Int32.Parse(String[RandomNum]){}
                PrimeNumber[Count] = Int32.Parse(PrimeList[RandomNum]);
            }
            // </子>[]

            // [呼び出す()]<cs:return>
            return PrimeNumber;
            // </cs:呼び出す>
            // </親>[]
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||getChangedNumber||int Radix, int Number
        public static int getChangedNumber(int Radix, int Number)
        {
            // {PreDigit{10000} , DigitA , DigitB , DigitC , DigitD} = {Number , null , null , null , null}
            int PreDigit = Number - (int)(Math.Floor((float)(Number / 10000))) * 10000;
            // Number / 10000 here and PreDigit / 1000 below are integer divisions done before the
            // float cast. Math.Floor has nothing left to round, so the result is truncated toward
            // zero. PreDigit is the last four decimal digits, so 12345 gives 2345; only those four
            // digits take part.
            int DigitA = (int)(Math.Floor((float)(PreDigit / 1000)));
            // Each step removes the higher digits already taken, leaving one digit. For 2345 that
            // is 23 - 20 = 3 hundreds, 234 - 200 - 30 = 4 tens and 2345 - 2000 - 300 - 40 = 5
            // units.
            int DigitB = (int)(Math.Floor((float)(PreDigit / 100))) - DigitA * 10;
            int DigitC = (int)(Math.Floor((float)(PreDigit / 10))) - DigitA * 100 - DigitB * 10;
            // For a negative Number every digit comes out negative. -123 gives 0, -1, -2, -3, so
            // Radix 10 returns -123 again.
            int DigitD = (int)(Math.Floor((float)(PreDigit / 1))) - DigitA * 1000 - DigitB * 100 - DigitC * 10;
            int ChangedNumber = 0;
            // The four decimal digits are read as digits of base Radix: 1011 with Radix 2 gives 8
            // + 0 + 2 + 1 = 11. Digits are not checked against Radix, so 19 with Radix 2 gives 2 +
            // 9 = 11.
            ChangedNumber = ChangedNumber + (int)(Math.Pow((double)Radix, 3)) * DigitA;
            ChangedNumber = ChangedNumber + (int)(Math.Pow((double)Radix, 2)) * DigitB;
            ChangedNumber = ChangedNumber + (int)(Math.Pow((double)Radix, 1)) * DigitC;
            ChangedNumber = ChangedNumber + (int)(Math.Pow((double)Radix, 0)) * DigitD;
            // [呼び出す()]<->
            // return{}
            return ChangedNumber;
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||getOddResidue||int Number
        public static int getOddResidue(int Number)
        {
            // [呼び出す()]<->
            // return{getResidue(2, Number)}
            return getResidue(2, Number);
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||getResidue||int Mod, int Number
        public static int getResidue(int Mod, int Number)
        {
            // {int} = (int)(Number / Mod){} * Mod
            int Multiple = (int)Math.Floor((double)Number / Mod) * Mod;
            // {int} = Number - {int}
            int Residue = Number - Multiple;
            // [呼び出す()]<->
            // return{Residue}
            return Residue;
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||createRandomNumber||int SeedValue, int[] BoundaryValue
        public static int createRandomNumber(int SeedValue, int[] BoundaryValue)
        {
            // [初期化する()]<子>
            return shapeCreateRandomNumber(SeedValue, BoundaryValue);
            // </子>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||createRandomNumber||int[] BoundaryValue
        public static int createRandomNumber(int[] BoundaryValue)
        {
            // [初期化する()]<子>
            return shapeCreateRandomNumber(Environment.TickCount, BoundaryValue);
            // </子>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||createRandomNumber||int BoundaryValue
        public static int createRandomNumber(int BoundaryValue)
        {
            // [宣言する()]<親>
            // {}
            int[] BVal = new int[1];
            // {} = {BoundaryValue}
            BVal[0] = BoundaryValue;
            // [初期化する()]<子>
            return shapeCreateRandomNumber(Environment.TickCount, BVal);
            // </子>[]
            // </親>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // private static int||shapeCreateRandomNumber||int SeedValue, int[] BoundaryValue
        private static int shapeCreateRandomNumber(int SeedValue, int[] BoundaryValue)
        {
            // [宣言する()]<親>
            // {Random} = Random(SeedValue){}
            Random Rand = new Random(SeedValue);
            // {int} = 0
            int RVal = 0;
            // [if(){}elseif(){}]<->
            // if({BoundaryValue.Length() == 1})
            if (BoundaryValue.Length == 1)
            {
                // {RVal} = Rand.Next(Math.Min(BoundaryValue[0] , 0),Math.Max(BoundaryValue[0] , 0) + 1)
                RVal = Rand.Next(Math.Min(BoundaryValue[0], 0), Math.Max(BoundaryValue[0], 0) + 1);
            }
            // elseif({1 < BoundaryValue.Length()})
            else if (1 < BoundaryValue.Length)
            {
                // {RVal} = Rand.Next(Math.Min(BoundaryValue[0] , BoundaryValue[1]),Math.Max(BoundaryValue[0] , BoundaryValue[1]) + 1)
                RVal = Rand.Next(Math.Min(BoundaryValue[0], BoundaryValue[1]), Math.Max(BoundaryValue[0], BoundaryValue[1]) + 1);
            }

            // [呼び出す()]<->
            return RVal;
            // </親>[]
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static String||createNumberString||int DigitQty, int Number
        public static String createNumberString(int DigitQty, int Number)
        {
            // [宣言する()]<子>
            // {String} = Number.ToString(){}
            String NumberString = Number.ToString();
            // {int} = 10
            int Digit = 10;
            // [for(){}]<->
            // for({int Digits} = 1 ; {Digits} < DigitQty ; {Digits++})
            for (int Digits = 1; Digits < DigitQty; Digits++)
            {
                // [if(){}]<->
                // if({0 <= Number && Number < Digit})
                if (0 <= Number && Number < Digit)
                {
                    // {NumberString} = {NumberString}.Insert(0 , 0){}
                    NumberString = NumberString.Insert(0, "0");
                }
                // {Digit} = 10 * {Digit}
                Digit = 10 * Digit;
            }
            // [呼び出す()]<->
            // return{}
            return NumberString;
            // </子>[]
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static String||getFullWidthNumber||int Digit, int Number
        public static String getFullWidthNumber(int Digit, int Number)
        {
            // [初期化する()]<子>
            return shapeGetFullWidthNumber(Digit, Number);
            // </子>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static String||getFullWidthNumber||int Number
        public static String getFullWidthNumber(int Number)
        {
            // [Default]<->
            int Digit = 1;
            // [初期化する()]<子>
            return shapeGetFullWidthNumber(Digit, Number);
            // </子>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        private static String shapeGetFullWidthNumber(int Digit, int Number)
        {
            // {int[]} = {int , Digit}
            int[] Digits = new int[Digit];
            // {String[]} = {String , Digit}
            String[] Widths = new String[Digit];
            // {Count , CalcNumber} = {0 , Number}
            int Count = 0;
            // Digits are taken from the lowest place, so Digits[0] holds the units. The second
            // loop inserts each one at the front, which puts the highest place first. Exactly
            // Digit characters come out: places above the number's length become "０" and places
            // beyond Digit are dropped. Digit 3 gives "０４５" for 45, and Digit 1 gives "５". A
            // negative Number yields negative remainders, which map to "？".
            int CalcNumber = Number;
            // [for(){}]<->
            // for({Count < Digit} ; {Count++})
            for (; Count < Digit; Count++)
            {
                // {int[Count]} = {CalcNumber} - {CalcNumber} / 10 * 10
                Digits[Count] = CalcNumber - CalcNumber / 10 * 10;
                // [if(){}elseif(){}elseif(){}elseif(){}elseif(){}elseif(){}elseif(){}elseif(){}elseif(){}elseif(){}else{}]<->
                // if({{int[Count]} < 0})
                if (Digits[Count] < 0)
                {
                    // {String[Count]} = "？"
                    Widths[Count] = "？";
                }
                // elseif({{int[Count]} == 0})
                else if (Digits[Count] == 0)
                {
                    // {String[Count]} = "０"
                    Widths[Count] = "０";
                }
                // elseif({{int[Count]} == 1})
                else if (Digits[Count] == 1)
                {
                    // {String[Count]} = "１"
                    Widths[Count] = "１";
                }
                // elseif({{int[Count]} == 2})
                else if (Digits[Count] == 2)
                {
                    // {String[Count]} = "２"
                    Widths[Count] = "２";
                }
                // elseif({{int[Count]} == 3})
                else if (Digits[Count] == 3)
                {
                    // {String[Count]} = "３"
                    Widths[Count] = "３";
                }
                // elseif({{int[Count]} == 4})
                else if (Digits[Count] == 4)
                {
                    // {String[Count]} = "４"
                    Widths[Count] = "４";
                }
                // elseif({{int[Count]} == 5})
                else if (Digits[Count] == 5)
                {
                    // {String[Count]} = "５"
                    Widths[Count] = "５";
                }
                // elseif({{int[Count]} == 6})
                else if (Digits[Count] == 6)
                {
                    // {String[Count]} = "６"
                    Widths[Count] = "６";
                }
                // elseif({{int[Count]} == 7})
                else if (Digits[Count] == 7)
                {
                    // {String[Count]} = "７"
                    Widths[Count] = "７";
                }
                // elseif({{int[Count]} == 8})
                else if (Digits[Count] == 8)
                {
                    // {String[Count]} = "８"
                    Widths[Count] = "８";
                }
                // elseif({{int[Count]} == 9})
                else if (Digits[Count] == 9)
                {
                    // {String[Count]} = "９"
                    Widths[Count] = "９";
                }
                // else{}
                else
                {
                    // {String[Count]} = "？"
                    Widths[Count] = "？";
                }
                // {CalcNumber} = {CalcNumber / 10}
                CalcNumber = CalcNumber / 10;
            }
            // {Count} = 0
            Count = 0;
            // {String} = ""
            String RetNumber = "";
            // [for(){}]<->
            // for({Count < Digit} ; {Count++})
            for (; Count < Digit; Count++)
            {
                // {String} = {String}.Insert(0 , {Widths[Count]}){}
                RetNumber = RetNumber.Insert(0, Widths[Count]);
            }
            // [呼び出す()]<->
            // return{}
            return RetNumber;
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int[][]||solvePrimeFactor||int Number
        public static int[][] solvePrimeFactor(int Number)
        {
            // [初期化する()]<子>
            // double||StepNumber||={Number}
            double StepNumber = Number;
            // double||Divisor||=1.0
            double Divisor = 1;

            // int||Position||=0
            int Position = 0;
            // int[]||Primes||=int
            int[] Primes = new int[Number];
            // int[]||Exponents||=int
            int[] Exponents = new int[Number];

            // {bool}
            bool SuccessDecomposition;

            // while((StepNumber)!=1)
            while (StepNumber != 1)
            {
                // {Divisor++}
                Divisor++;
                // {Exponents[Position]} = 1
                Exponents[Position] = 1;
                // {bool} = false
                SuccessDecomposition = false;
                // while(Math.Ceiling({StepNumber / Divisor}) == Math.Floor({StepNumber / Divisor}))
                while (Math.Ceiling(StepNumber / Divisor) == Math.Floor(StepNumber / Divisor))
                {
                    // Number has to be at least 1, because Primes and Exponents are sized by it
                    // and the outer loop ends only when StepNumber reaches 1. The value 1 itself
                    // returns an empty array. Every integer from 2 upward is tried as a divisor. A
                    // composite one never divides, because its prime factors were already removed,
                    // so only primes are recorded. The loop test holds while the quotient has no
                    // fractional part.
                    SuccessDecomposition = true;

                    // {StepNumber} = Math.Floor({StepNumber / Divisor})
                    StepNumber = Math.Floor((StepNumber / Divisor));
                    // if ({Primes[Position]} == (int){Divisor}) {{Exponents[Position]++} }
                    if (Primes[Position] == (int)Divisor)
                    {
                        // This test runs before the assignment below. On the first division the
                        // slot still holds 0, so the prime is stored with the preset exponent 1,
                        // and each further division by it adds 1. For 12 this gives {2,2} and then
                        // {3,1}.
                        Exponents[Position]++;
                    }
                    // if ({Primes[Position]} != (int){Divisor}) {{Primes[Position]} = (int){Divisor} }
                    if (Primes[Position] != (int)Divisor)
                    {
                        Primes[Position] = (int)Divisor;
                    }
                }
                // if (SuccessDecomposition == true) {{Position++} }
                if (SuccessDecomposition == true)
                {
                    // Position moves only after a divisor that divided at least once. A failed
                    // divisor leaves its slot at prime 0 for the next one, and the exponent is
                    // reset to 1 on each attempt.
                    Position++;
                }
            }

            // {int[][]} = {int[Position][2]}
            int[][] MultipliedPrime = new int[Position][];

            // {Count{0}} = {int}
            int Count = 0;
            // {CountMax{Position}} = {int}
            int CountMax = Position;
            // [while(){}]<->
            // while({Count < CountMax})
            while (Count < CountMax)
            {
                // {MultipliedPrime[Count]} = {int[2]}
                MultipliedPrime[Count] = new int[2];
                // {MultipliedPrime[Count][0]} = {Primes[Count]}
                MultipliedPrime[Count][0] = Primes[Count];
                // {MultipliedPrime[Count][1]} = {Exponents[Count]}
                MultipliedPrime[Count][1] = Exponents[Count];
                // {Count++}
                Count++;
            }
            // </子>[]

            // [呼び出す()]<cs:return>
            return MultipliedPrime;
            // </cs:呼び出す>
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int[]||solveRootNumber||int Number
        public static int[] solveRootNumber(int Number)
        {
            // [初期化する()]<子>
            // {int #1} = 1
            int MaximumSquareRoot = 1;
            // {int #2} = Number
            int MaximumNumber = Number;

            // [for(){}]<->
            // for({int #3} = 1 ; {Math.Pow(double {#3} , (double)2) <= Math.Abs({Number})} ; {#3++})
            for (int Count = 1; Math.Pow(Count, 2) <= Math.Abs(Number); Count++)
            {
                // [if(){}]<->
                // if({{Math.Floor(Math.Abs({Number}) / {#3 ^ 2}) == Math.Abs({Number}) / {#3 ^ 2}}})
                if (Math.Floor(Math.Abs(Number) / Math.Pow(Count, 2)) == Math.Abs(Number) / Math.Pow(Count, 2))
                {
                    // {#1} = {#3}
                    MaximumSquareRoot = Count;
                    // [if(){}else{}]<->
                    // if({Number < 0})
                    if (Number < 0)
                    {
                        // {#2} = Math.Abs({Number}) / {#3 ^ 2} * {-1}
                        MaximumNumber = (int)(Math.Abs(Number) / Math.Pow(Count, 2)) * -1;
                    }
                    // else
                    else
                    {
                        // {#2} = Math.Abs({Number}) / {#3 ^ 2}
                        MaximumNumber = (int)(Math.Abs(Number) / Math.Pow(Count, 2));
                    }
                }
            }

            // [宣言する()]<子>
            // {int[] #3} = {#1 , #2}
            int[] RootNumber = new int[2];
            // Count is the largest integer whose square divides |Number|, so Number =
            // RootNumber[0]² × RootNumber[1]. 72 gives {6, 2}, and -12 gives {2, -3} with the sign
            // kept on the second element. 0 skips the loop and returns {1, 0}.
            RootNumber[0] = MaximumSquareRoot;
            RootNumber[1] = MaximumNumber;

            // [呼び出す()]<cs:return>
            return RootNumber;
            // </cs:呼び出す>
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int[]||solveFractionNumber||int Numerator, int Denominator
        public static int[] solveFractionNumber(int Numerator, int Denominator)
        {
            // [宣言する()]<親>
            // {int[]} = int[2]^{Numerator , Denominator}
            int[] Fraction = { Numerator, Denominator };
            // {int} = {1}
            int Divisor = 1;

            // [初期化する()]<子>
            // {int}
            int Multiplier;

            // [for(){}]<-> for({#int} {#1} = 1 ; {#1} <= Math.Abs({Numerator & Denominator}) ; {#1++} ) {
            for (Multiplier = 1; Multiplier <= Math.Abs(Numerator) && Multiplier <= Math.Abs(Denominator); Multiplier++)
            {
                // [if(){}]<-> if(Math.Floor(Math.Abs({Numerator & Denominator}) / (double){#1}) == Math.Abs({Numerator & Denominator}) / (double){#1}) {
                if (Math.Floor(Math.Abs(Numerator) / (double)Multiplier) == Math.Abs(Numerator) / (double)Multiplier
                    && Math.Floor(Math.Abs(Denominator) / (double)Multiplier) == Math.Abs(Denominator) / (double)Multiplier)
                {
                    // Divisor ends as the greatest common divisor of the magnitudes, found by
                    // trying every value up to the smaller one. Signs stay as given, so 6 and -8
                    // give {3, -4}. If either value is 0 the loop does not run and the fraction
                    // comes back unchanged, such as {0, 5}.
                    Divisor = Multiplier;
                }
            }

            // {Numerator}
            Fraction[0] = Numerator / Divisor;
            // {Denominator}
            Fraction[1] = Denominator / Divisor;

            // [呼び出す()]<-> return{}
            return Fraction;
        }

        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||getDivisor||int[] Number
        public static int getDivisor(int[] Number)
        {
            // [初期化する()]<子>
            return shapeGetDivisor(Number);
            // </子>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public static int||getDivisor||int Number1, int Number2
        public static int getDivisor(int Number1, int Number2)
        {
            // {int} = int[2]^{Number1 , Number2}
            int[] Number = { Number1, Number2 };
            // [初期化する()]<子>
            return shapeGetDivisor(Number);
            // </子>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // private static int||shapeGetDivisor||int[] Number
        private static int shapeGetDivisor(int[] Number)
        {
            // {int} = {1}
            int Divisor = 1;

            // [for(){}]<-> 
            // for({int->Count} = 1 ; {Count} <= Math.Abs({int[0 & 1]->Number}) ; {Count++}) {
            for (int Count = 1; Count <= Math.Abs(Number[0]) && Count <= Math.Abs(Number[1]); Count++)
            {
                // [if(){}]<-> 
                // if(Math.Floor(Math.Abs({int[0 & 1]->Number}) / (double){Count}) == Math.Abs({int[0 & 1]->Number}) / (double){Count}) {
                if (Math.Floor(Math.Abs(Number[0]) / (double)Count) == Math.Abs(Number[0]) / (double)Count
                    && Math.Floor(Math.Abs(Number[1]) / (double)Count) == Math.Abs(Number[1]) / (double)Count)
                {
                    // This is the same scan as in solveFractionNumber: the largest value dividing
                    // both |Number[0]| and |Number[1]|. Only the first two elements are used, and
                    // an array shorter than two throws. The result is at least 1, and exactly 1
                    // whenever either value is 0. 12 and 18 give 6.
                    Divisor = Count;
                }
            }
            // [呼び出す()]<-> return {int}
            return Divisor;
        }
    }
}
