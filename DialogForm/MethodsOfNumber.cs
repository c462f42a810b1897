/*
 * Collects static integer helpers: random picks, digit handling, remainders, prime factoring,
 * fraction reduction and common divisors. Random values all come from shapeCreateRandomNumber,
 * which builds a fresh Random from a seed on every call, so callers passing Environment.TickCount
 * within the same tick get the same value; getPrimeNumber varies its seed by incrementing it per
 * pick. Divisibility tests compare a floating-point quotient with its floor instead of using the %
 * operator. getPrimeNumber reads a comma-separated list from Prime.txt, a path resolved against
 * the current working directory.
 */
using System;
using System.IO;

namespace ZalnoVan {
  /// <summary>
  /// 数値に関する演算を集めたクラス。
  /// </summary>
  class MethodsOfNumber {

    //定数
    /// <summary>
    /// 素数リストファイル
    /// </summary>
    private static readonly string PRIME_FILE = "Prime.txt";

    /// <summary>
    /// 与えられた数だけ、ランダムに素数を取得する。
    /// </summary>
    /// <param name="NumberQty">取得したい数</param>
    public static int[] getPrimeNumber(int NumberQty)
    {
      //ファイルを開く。
      StreamReader orgPrimeList = new StreamReader(PRIME_FILE);
      // Lines are concatenated without a separator, so every number, including the last of one
      // line and the first of the next, must be divided by a comma.
      string strPrimeList = "";

      //ファイルの内容を読み取る。
      while (0 <= orgPrimeList.Peek()) {
        strPrimeList += orgPrimeList.ReadLine();
      }
      orgPrimeList.Close();

      //区切り文字「,」で文字列を分ける。
      string[] adPrimeList = strPrimeList.Split(',');

      //素数格納変数の確保
      int[] PrimeNumber = new int[NumberQty];

      //乱数のシード値（取得ごとに変える）
      int SeedValue = Environment.TickCount;
      
      //要求された数だけ、ランダムに素数を取得する。
      for (int Order = 0; Order < NumberQty; Order++) {

        //乱数を生成し、リストの番号を決定する。
        int RandomOrder = createRandomNumber(SeedValue++, new int[] { adPrimeList.Length - 1 });

        //乱数に対応した素数を決定し、素数格納変数に格納する。
        PrimeNumber[Order] = int.Parse(adPrimeList[RandomOrder]);
      }
      // Each pick passes the single bound Length - 1, giving an index from 0 to Length - 1
      // inclusive; picks may repeat, and an entry int.Parse cannot read throws FormatException.
      return(PrimeNumber);
    }

    /// <summary>
    /// 与えられた数を、与えられた進数に変換する。
    /// </summary>
    /// <param name="Radix">進数</param>
    /// <param name="Number">任意の正の数</param>
    public static int getChangedNumber(int Radix, int Number)
    {
      //各桁の抽出
      int DigitNumber = Number - (int)Math.Floor((double)(Number / 10000)) * 10000;
      // DigitNumber keeps the last four decimal digits (12345 becomes 2345), and each slot holds
      // one of them, ones first.
      int[] NumberByDigit = new int[4];
      //千の位
      NumberByDigit[3] = (int)Math.Floor((double)(DigitNumber / 1000));
      //百の位
      NumberByDigit[2] = (int)Math.Floor((double)(DigitNumber / 100))
                       - NumberByDigit[3] * 10;
      //十の位
      NumberByDigit[1] = (int)Math.Floor((double)(DigitNumber / 10))
                       - NumberByDigit[3] * 100 - NumberByDigit[2] * 10;
      //一の位
      NumberByDigit[0] = (int)Math.Floor((double)(DigitNumber / 1))
                       - NumberByDigit[3] * 1000 - NumberByDigit[2] * 100
                       - NumberByDigit[1] * 10;

      //各桁の数を計算し、戻り値変数に足す。
      int RetNumber = 0;
      //千の位
      RetNumber += (int)Math.Pow(Radix, 3) * NumberByDigit[3];
      //百の位
      RetNumber += (int)Math.Pow(Radix, 2) * NumberByDigit[2];
      //十の位
      RetNumber += (int)Math.Pow(Radix, 1) * NumberByDigit[1];
      //一の位
      RetNumber += (int)Math.Pow(Radix, 0) * NumberByDigit[0];
      // The decimal digits are reread as digits in base Radix: getChangedNumber(2, 1011) = 8 + 0 +
      // 2 + 1 = 11, and getChangedNumber(8, 17) = 8 + 7 = 15.
      return(RetNumber);
    }

    /// <summary>
    /// 与えられた数の偶奇性を返す。
    /// </summary>
    /// <param name="Number">対象とする数</param>
    public static int getOddResidue(int Number)
    {
      // Returns 0 for even and 1 for odd numbers, negative ones included, since getResidue floors:
      // -3 gives 1.
      return(getResidue(2, Number));
    }

    /// <summary>
    /// 与えられた数の余数を返す。
    /// </summary>
    /// <param name="Mod">法</param>
    /// <param name="Number">対象とする数</param>
    public static int getResidue(int Mod, int Number)
    {
      // Floored division makes the remainder take the sign of Mod rather than of Number:
      // getResidue(3, -7) has Part = floor(-2.33) * 3 = -9 and returns 2, where -7 % 3 would give
      // -1.
      int Part = (int)Math.Floor((double)Number / Mod) * Mod;
      int RetNumber = Number - Part;
      return(RetNumber);
    }

    /// <summary>
    /// 指定した範囲から、ランダムな整数値を生成する。
    /// 現在時間を乱数のシード値として使用する。
    /// </summary>
    /// <param name="BoundaryValue">乱数の範囲</param>
    public static int createRandomNumber(int[] BoundaryValue)
    {
      // Uses the millisecond tick count as seed, so two calls in the same tick with equal bounds
      // return the same number.
      int ret = shapeCreateRandomNumber(
                  Environment.TickCount
                  , BoundaryValue
                );
      return(ret);
    }

    /// <summary>
    /// 指定した範囲から、ランダムな整数値を生成する。
    /// シード値を指定する必要がある場合に使用する。
    /// </summary>
    /// <param name="SeedValue">シード値</param>
    /// <param name="BoundaryValue">乱数の範囲</param>
    public static int createRandomNumber(int SeedValue, int[] BoundaryValue)
    {
      int ret = shapeCreateRandomNumber(
                  SeedValue
                  , BoundaryValue
                );
      return(ret);
    }

    /// <summary>
    /// 0から指定した正の整数値までの範囲で、ランダムな整数値を生成する。
    /// 現在時間を乱数のシード値として使用する。
    /// </summary>
    /// <param name="BoundaryValue">乱数の範囲（0～整数値）</param>
    public static int createRandomNumber(int BoundaryValue)
    {
      //引数の整理
      int[] BV_array = new int[1];
      // A lone bound gives a range between 0 and that bound, inclusive at both ends, whichever
      // sign it has.
      BV_array[0] = BoundaryValue;
      int ret = shapeCreateRandomNumber(
                  Environment.TickCount
                  , BV_array
                );
      return(ret);
    }

    /// <summary>
    /// 指定した範囲から、ランダムな整数値を生成する。（実装部分）
    /// </summary>
    /// <param name="SeedValue">シード値</param>
    /// <param name="BoundaryValue">乱数の範囲</param>
    private static int shapeCreateRandomNumber(int SeedValue, int[] BoundaryValue)
    {
      //乱数の生成
      Random Rnd = new Random(SeedValue);

      //戻り値変数
      int ret = 0;

      //配列が1つだけの場合
      if (BoundaryValue.Length == 1) {
        //0～引数
        ret = Rnd.Next(
                Math.Min(BoundaryValue[0], 0)
                , Math.Max(BoundaryValue[0], 0) + 1
              );

      }
      //配列が1つ以上の場合
      else if (1 < BoundaryValue.Length) {
        //引数1～引数2
        ret = Rnd.Next(
                Math.Min(BoundaryValue[0], BoundaryValue[1])
                , Math.Max(BoundaryValue[0], BoundaryValue[1]) + 1
              );
      }
      // One element yields a value between 0 and it, e.g. 5 gives 0 to 5 and -3 gives -3 to 0; two
      // or more use only the first two as inclusive ends in either order, so {5, 2} gives 2 to 5;
      // an empty array returns 0.
      return(ret);
    }

    /// <summary>
    /// 与えられた数値を、指定した桁数に直して返す。
    /// 足りない位は、0を埋める。
    /// </summary>
    /// <param name="DigitQty">桁数</param>
    /// <param name="Number">元になる数値</param>
    public static string createNumberString(int DigitQty, int Number)
    {
      //引数の数値を文字列に変換して戻り値変数に代入する
      string ret = "" + Number;
      //代入した文字列に「0」を加える回数を数える変数
      int ten_count = 10;

      //指定された桁数から1つ低い桁から順に
      for (int Order = 1; Order < DigitQty; Order++) {
        //文字列数が指定された桁数よりも小さければ、戻り値変数に「0」を加える。
        if (0 <= Number && Number < ten_count) {
          // A zero is prepended for each power of ten above Number up to 10 to the power DigitQty
          // - 1: createNumberString(3, 7) becomes "07" then "007", while (3, 42) gets one zero,
          // "042". Negative numbers and numbers already DigitQty digits long come back unchanged.
          ret = ret.Insert(0, "0");
        }
        //最大値も10倍に変換する。
        ten_count *= 10;
      }
      return(ret);
    }

    /// <summary>
    /// 数値の全角表記を返す。
    /// </summary>
    /// <param name="Digit">表示の桁数</param>
    /// <param name="Number">対象とする数</param>
    public static string getFullWidthNumber(int Digit, int Number)
    {
      return(shapeGetFullWidthNumber(Digit, Number));
    }
    
    /// <summary>
    /// 数値の全角表記を返す。（桁数の指定なし）
    /// </summary>
    /// <param name="Number">対象とする数</param>
    public static string getFullWidthNumber(int Number)
    {
      // Without a width only the ones digit is rendered: 123 becomes "３".
      return(shapeGetFullWidthNumber(1, Number));
    }

    /// <summary>
    /// 数値の全角表記を返す。（実装部分）
    /// </summary>
    /// <param name="Digit">表示の桁数</param>
    /// <param name="Number">対象とする数</param>
    private static string shapeGetFullWidthNumber(int Digit, int Number)
    {
      //数値の扱いを簡単にするために全角表記の分割した数値を格納するための配列
      int[] SeparateNumber = new int[Digit];
      //戻り値用の配列
      string[] arrRetNumber = new string[Digit];
      
      //作業用代入値として引数を代入
      int Work = Number;
      // Digits are taken ones first with C# truncating division: 45 with Digit 3 yields 5, 4, 0. A
      // negative Number leaves negative remainders that map to "？", and digits beyond Digit are
      // dropped.
      int Order;

      //10進数だけ格納数があるので、桁の昇順に格納する。
      for (Order = 0; Order < Digit; Order ++) {
        
        //10で割って1の位を求める。
        SeparateNumber[Order] = Work
          - Work / 10 * 10;
        
        //求めた格納した値を使って、全角表記を探して戻り値用の配列に格納する
        if (SeparateNumber[Order] < 0) {
          //例外処理
          arrRetNumber[Order] = "？";
        } else if (SeparateNumber[Order] == 0) {
          arrRetNumber[Order] = "０";
        } else if (SeparateNumber[Order] == 1) {
          arrRetNumber[Order] = "１";
        } else if (SeparateNumber[Order] == 2) {
          arrRetNumber[Order] = "２";
        } else if (SeparateNumber[Order] == 3) {
          arrRetNumber[Order] = "３";
        } else if (SeparateNumber[Order] == 4) {
          arrRetNumber[Order] = "４";
        } else if (SeparateNumber[Order] == 5) {
          arrRetNumber[Order] = "５";
        } else if (SeparateNumber[Order] == 6) {
          arrRetNumber[Order] = "６";
        } else if (SeparateNumber[Order] == 7) {
          arrRetNumber[Order] = "７";
        } else if (SeparateNumber[Order] == 8) {
          arrRetNumber[Order] = "８";
        } else if (SeparateNumber[Order] == 9) {
          arrRetNumber[Order] = "９";
        } else {
          //例外処理
          arrRetNumber[Order] = "？";
        }
        
        //1の桁を切り捨て、1つ桁が上がった時点でループを再開する。
        Work = Work / 10;
      }

      //戻り値用の文字列を作成し、桁はそのままで戻り配列の逆の順に代入する。
      string retString = "";
      for (int valIndex = 0; valIndex < Digit; valIndex++) {
        // Inserting each digit at the front reverses the ones-first order, so 5, 4, 0 becomes
        // "０４５"; Digit 0 gives an empty string.
        retString = retString.Insert(0, arrRetNumber[valIndex]);
      }
      return(retString);
    }

    /// <summary>
    /// 与えられた数を素因数分解して、戻り値変数に素因数を格納して返す。
    /// </summary>
    /// <param name="Number">素因数分解する数（２以上の数のみ有効）</param>
    //戻り値：(int)[][]
    //　[n][0]  == 素因数
    //　[n][1]  == 素因数の乗数
    public static int[][] solvePrimeFactor(int Number)
    {
      //計算用の刻み数を格納
      double StepNumber = Number;
      //素因数を格納する
      double PrimeNumber = 1;
      //引数の数が素因数で分解できた回数（戻り値変数の格納先に用いる）
      int DecompositionCount = 0;
      //格納用の配列を定義
      int    [] Multiplier    = new int[Number];    //乗数部の格納先
      // Both arrays are sized Number, which the factor count cannot reach past because each stored
      // factor is at least 2.
      int    [] PrimeFactor   = new int[Number];     //素因数部の格納配列
      bool flagSuccessDecomposition;   //素因数分解成功のフラグ

      //引数の数が「１」になるまで
      while (StepNumber != 1) {
        //素因数の数を刻む。
        PrimeNumber++;
        //一度刻んだら、乗数部に1を入れておく。
        Multiplier[DecompositionCount] = 1;
        //素因数で分解できなかったは、フラグを偽にしておく。
        flagSuccessDecomposition = false;
        
        //1. 刻んだ素因数で素因数分解ができるなら
        while (Math.Ceiling(StepNumber / PrimeNumber)
            == Math.Floor(StepNumber / PrimeNumber)) {
          //2. 素因数分解ができたら、真にしておく。
          flagSuccessDecomposition = true;
          //3. 素因数分解を行い、作業用数値に代入する。
          StepNumber = Math.Floor(StepNumber / PrimeNumber);
          //4. 素因数分解の回数に対応させて
          //  4-1. 前回刻んだ素因数と、今回の素因数とが同じなら
          //         1は、素数の積では表されないので判定が必要
          //    4-2. 乗数部分を1つ足す。
          //  4-3. 刻んだ数を変える
          if (PrimeFactor[DecompositionCount] == PrimeNumber) {
            // Slots start at 0, so the first successful division by a candidate records it as the
            // factor with exponent 1 and each further division raises the exponent.
            Multiplier[DecompositionCount]++;
          } else {
            PrimeFactor[DecompositionCount] = (int)PrimeNumber;
          }
        }

        //5. 素因数分解が行われたら、次回刻む際は格納位置を変える。
        if (flagSuccessDecomposition == true) {
          // Candidates that never divide leave the slot for reuse, its exponent reset to 1 on the
          // next pass; composite candidates never divide, since their prime factors are already
          // removed. For 12: 2 divides twice (12, 6, 3), 3 once (3, 1), giving {{2, 2}, {3, 1}}.
          DecompositionCount++;
        }
      }

      //戻り値変数
      int[][] MultipliedPrime = new int[DecompositionCount][];

      //戻り値変数に、素因数の数と、乗数部の数とを格納する。
      for (int Step = 0; Step < DecompositionCount; Step++) {
        MultipliedPrime[Step] = new int[2];
        MultipliedPrime[Step][0] = PrimeFactor[Step];
        MultipliedPrime[Step][1] = Multiplier [Step];
      }
      // Number 1 skips the loop and returns an empty array.
      return(MultipliedPrime);
    }

    /// <summary>
    /// 根号をつけた場合の数値を返す
    /// </summary>
    /// <param name="Number">根号が付き得る数値</param>
    //戻り値：ルート外の値(int)，ルート内の値(int)
    public static int[] solveRootNumber(int Number)
    {
      //戻り値変数
      int[] Ret = {1, Number};

      //No. 1から割り算をしていく
      for (int Divisor = 1
        ; Math.Pow(Divisor, 2) <= Math.Abs(Number)
        ; Divisor++) {

        //根号を使っていけば平方数の算出
        //べき乗が使われていたら，
        //1が返されてくる．1はただのべき乗と同じ扱い
        if (Math.Floor(
              Math.Abs(Number) / Math.Pow(Divisor, 2)
            ) == Math.Abs(Number) / Math.Pow(Divisor, 2)) {
          
          //根号が外せるなら
          //Root外はDivisorと同じ数値を返す
          Ret[0] = Divisor;
          //Root内は，上の式を計算した結果を返す
          //負数だった場合は指定を行う
          if (Number < 0) {
            //負数
            Ret[1] = (int)(Math.Abs(Number) / Math.Pow(Divisor, 2)) * -1;
          } else {
            //正数
            Ret[1] = (int)(Math.Abs(Number) / Math.Pow(Divisor, 2));
          }
        }
      }

      //戻り値変数を返す
      return(Ret);
    }

    /// <summary>
    /// 分数を約分して返す
    /// </summary>
    /// <param name="Numerator">分子</param>
    /// <param name="Denominator">分母</param>
    //戻り値：分子(int)，分母(int)
    public static int[] solveFractionNumber(int Numerator, int Denominator)
    {
      //戻り値変数
      int[] Ret = {Numerator, Denominator};
      
      //1. まず，割る数を１で仮定しておく
      int Divisor = 1;

      //2. divisor で分子と分母とを割って
      for (int valIndex = 1
               ;    valIndex <= Math.Abs(Numerator)
                 && valIndex <= Math.Abs(Denominator)
                 ; valIndex ++) {
        
        //3. それぞれが割り切れたら，
        if (Math.Floor((double)Math.Abs(Numerator) / valIndex)
              == (double)Math.Abs(Numerator) / valIndex
            
         && Math.Floor((double)Math.Abs(Denominator) / valIndex)
            == (double)Math.Abs(Denominator) / valIndex) {
            
          //3-1. 約分結果に置き換える
          Divisor = valIndex;
        }
      }

      //4. 戻り値変数にそれぞれ約分結果を入れる
      Ret[0] = Numerator   / Divisor;
      // Divisor is the largest value up to the smaller absolute operand that divides both, found
      // by trying every candidate: 12/18 gives 6 and returns {2, 3}. Dividing by a positive
      // Divisor keeps both signs; a zero operand skips the loop and returns the pair unchanged.
      Ret[1] = Denominator / Divisor;
      return(Ret);
    }

    /// <summary>
    /// 最大公約数を返す
    /// </summary>
    /// <param name="Number">任意の整数（配列引き渡し用）</param>
    //戻り値：最大公約数
    public static int getDivisor(int[] Number)
    {
      // Only the first two elements are read, so the array must hold at least two.
      return(shapeGetDivisor(Number));
    }

    /// <summary>
    /// 最大公約数を返す
    /// </summary>
    /// <param name="Number1">任意の整数1</param>
    /// <param name="Number2">任意の整数2</param>
    //戻り値：最大公約数
    public static int getDivisor(int Number1, int Number2)
    {
      //引数の整理
      int[] Number = new int[2];
      Number[0] = Number1;
      Number[1] = Number2;
      return(shapeGetDivisor(Number));
    }

    /// <summary>
    /// 最大公約数を返す実装部分
    /// </summary>
    /// <param name="Number">任意の整数（配列引き渡し用）</param>
    //戻り値：最大公約数(int)
    private static int shapeGetDivisor(int[] Number)
    {
      //1. まず，割る数を１で仮定しておく
      int Divisor = 1;

      //2. Divisor で Number[0] と Number[1] とを割って
      for (int valIndex = 1
               ;    valIndex <= Math.Abs(Number[0])
                 && valIndex <= Math.Abs(Number[1])
                 ; valIndex ++) {
        
        //3. それぞれが割り切れたら，
        if (Math.Floor((double)Math.Abs(Number[0]) / valIndex)
              == (double)Math.Abs(Number[0]) / valIndex
            
         && Math.Floor((double)Math.Abs(Number[1]) / valIndex)
            == (double)Math.Abs(Number[1]) / valIndex) {
            
          //3-1. 約分結果に置き換える
          Divisor = valIndex;
        }
      }

      // Uses the same brute-force search as solveFractionNumber, taking time proportional to the
      // smaller absolute value: getDivisor(12, 18) returns 6, and a zero argument leaves the
      // result at 1.
      return(Divisor);
    }
  }
}
