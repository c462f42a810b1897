/*
 * Runs a square number-route puzzle window: a GridQty by GridQty grid of numbered labels, framed
 * on all four sides by arrow buttons, with the top-left start and bottom-right goal cells
 * coloured. setRouteNumber writes a path numbered 1, 2, 3… from (0,0) to the goal. It can then add
 * dead-end branches that carry on the numbering from a random route cell, and setRandomNumber
 * fills every cell still at 0 with a random number. When an edge button is clicked, its index goes
 * into a public Select…Position field only while the matching Move…Event is raised, and the
 * moveNumberTo… methods rotate the text of one row or column by a single place. checkNumberRoute
 * reads the labels back and reports whether adjacent +1 steps link a 1 at the start to the goal,
 * colouring the cells that qualify. The grid's state lives only in the label texts: RouteNumber is
 * scratch space for generation, and CheckNumber is the working copy for checking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NumberRoute
{
    public class NRPuzzleForm : Form
    {
        /// <summary>
        /// Extra pixels added to the outer form size on top of the cell grid, X across and Y down;
        /// COMMAND_SIZE is the side in pixels of every button and label, so all layout is in
        /// 20-pixel cells.
        /// </summary>
        private static readonly int SIDE_SIZE_X = 6;
        private static readonly int SIDE_SIZE_Y = 27;
        private static readonly int COMMAND_SIZE = 20;

        /// <summary>
        /// The GridQty given to any constructor is clamped into MIN_GRID_QTY..MAX_GRID_QTY by
        /// shapeNRPuzzleForm before anything is built.
        /// </summary>
        private static readonly int MIN_GRID_QTY = 10;
        private static readonly int CMN_GRID_QTY = 30;
        private static readonly int MAX_GRID_QTY = 50;

        private static readonly string DEFAULT_FONT_NAME = "Default";
        private static readonly int DEFAULT_FONT_SIZE = 8;

        /// <summary>
        /// 0 marks an empty cell in both the labels and CheckNumber; generated numbers run from 1
        /// up to MAX_DISPLAY_NUMBER, which also caps how many cells a route or branch can number.
        /// </summary>
        private static readonly int INITIAL_NUMBER = 0;
        private static readonly int MIN_DISPLAY_NUMBER = 1;
        private static readonly int MAX_DISPLAY_NUMBER = 99;

        public static readonly Color ROUTE_COLOR = Color.FromArgb(0, 183, 239);

        /// <summary>
        /// Valid arguments for setRouteNumber: 0-4 build a right/down-only route with that many
        /// branches, and 10-14 build a route that may also step back along one axis, with (value -
        /// 10) branches.
        /// </summary>
        public static readonly int[] ROUTE_LEVEL =
            {0, 1, 2, 3, 4, 10, 11, 12, 13, 14};

        /// <summary>
        /// Value held by each Select…Position field whenever no edge-button click is being
        /// reported.
        /// </summary>
        private static readonly int INITIAL_POSITION = -1;

        /// <summary>
        /// Seed passed to MethodsOfNumber.createRandomNumber; every call site post-increments it,
        /// so no two calls from this form share a seed.
        /// </summary>
        private int SeedValue = Environment.TickCount;
        private int FormWidth;
        private int FormHeight;

        /// <summary>
        /// Highest valid grid index, GridQty - 1; the goal cell is (MaxPosition, MaxPosition).
        /// </summary>
        private int MaxPosition;
        /// <summary>
        /// Route coordinates used during generation: entry n holds the [X, Y] of the cell showing
        /// number n + 1. There are 99 entries to match MAX_DISPLAY_NUMBER, and shapeNRPuzzleForm
        /// allocates the pairs.
        /// </summary>
        private int[][] RouteNumber = new int[MAX_DISPLAY_NUMBER][];

        /// <summary>
        /// Working copy of the grid numbers for checkNumberRoute and its two neighbour helpers;
        /// pruning zeroes cells here, never in the labels.
        /// </summary>
        private int[][] CheckNumber;

        /// <summary>
        /// Edge buttons: top and bottom are indexed by column, left and right by row, matching the
        /// label index they line up with.
        /// </summary>
        private Button[] TpButton;
        private Button[] LfButton;
        private Button[] BmButton;
        private Button[] RtButton;

        /// <summary>
        /// Index of the button being clicked. It is valid only while the matching Move…Event runs
        /// and is reset to INITIAL_POSITION right after.
        /// </summary>
        public int SelectTpPosition = INITIAL_POSITION;
        public int SelectLfPosition = INITIAL_POSITION;
        public int SelectBmPosition = INITIAL_POSITION;
        public int SelectRtPosition = INITIAL_POSITION;

        /// <summary>
        /// Labels indexed [X][Y], where X is the column and Y the row, matching how
        /// shapeNRPuzzleForm positions them.
        /// </summary>
        private Label[][] NumberLabel;

        /// <summary>
        /// All three constructors hand layout to shapeNRPuzzleForm; this one can also apply the
        /// form icon from the project resources.
        /// </summary>
        public NRPuzzleForm(bool UseIcon, string FormTitle, int GridQty)
        {
            if (UseIcon)
            {
                this.Icon = Properties.Resources.FormIcon;
            }

            this.Text = FormTitle;

            shapeNRPuzzleForm(GridQty);
        }

        public NRPuzzleForm(string FormTitle, int GridQty)
        {
            this.Text = FormTitle;

            shapeNRPuzzleForm(GridQty);
        }

        public NRPuzzleForm(int GridQty)
        {
            shapeNRPuzzleForm(GridQty);
        }

        /// <summary>
        /// Builds every control once. It clamps the grid size, lays out four button strips around a
        /// square of labels, allocates the route pairs and sizes the form. For example, a GridQty
        /// of 5 becomes 10, and 80 becomes 50.
        /// </summary>
        private void shapeNRPuzzleForm(int PreGridQty)
        {
            int GridQty = PreGridQty;

            if (PreGridQty < MIN_GRID_QTY)
            {
                GridQty = MIN_GRID_QTY;
            }

            if (MAX_GRID_QTY < PreGridQty)
            {
                GridQty = MAX_GRID_QTY;
            }

            // Top strip: one button above each column, shifted one cell right so button i sits
            // over label column X = i.
            this.TpButton = new Button[GridQty];

            for (int i = 0; i < GridQty; i++)
            {
                this.TpButton[i] = new Button();
                this.TpButton[i].Location = new Point(COMMAND_SIZE * (i + 1), 0);
                this.TpButton[i].Size = new Size(COMMAND_SIZE, COMMAND_SIZE);
                this.TpButton[i].Image = Properties.Resources.ArrowTp;
                this.TpButton[i].Click += new System.EventHandler(this.TpButtons_Click);
                this.Controls.Add(this.TpButton[i]);
            }

            this.LfButton = new Button[GridQty];

            for (int i = 0; i < GridQty; i++)
            {
                this.LfButton[i] = new Button();
                // Left strip: one button beside each row, shifted one cell down so button i sits
                // level with label row Y = i.
                this.LfButton[i].Location = new Point(0, COMMAND_SIZE * (i + 1));
                this.LfButton[i].Size = new Size(COMMAND_SIZE, COMMAND_SIZE);
                this.LfButton[i].Image = Properties.Resources.ArrowLf;
                this.LfButton[i].Click += new System.EventHandler(this.LfButtons_Click);
                this.Controls.Add(this.LfButton[i]);
            }

            this.BmButton = new Button[GridQty];

            for (int i = 0; i < GridQty; i++)
            {
                this.BmButton[i] = new Button();
                // Bottom strip sits one cell below the last label row, at y = COMMAND_SIZE *
                // (GridQty + 1).
                this.BmButton[i].Location = new Point(COMMAND_SIZE * (i + 1), COMMAND_SIZE * (GridQty + 1));
                this.BmButton[i].Size = new Size(COMMAND_SIZE, COMMAND_SIZE);
                this.BmButton[i].Image = Properties.Resources.ArrowBm;
                this.BmButton[i].Click += new System.EventHandler(this.BmButtons_Click);
                this.Controls.Add(this.BmButton[i]);
            }

            this.RtButton = new Button[GridQty];

            for (int i = 0; i < GridQty; i++)
            {
                this.RtButton[i] = new Button();
                // Right strip sits one cell right of the last label column.
                this.RtButton[i].Location = new Point(COMMAND_SIZE * (GridQty + 1), COMMAND_SIZE * (i + 1));
                this.RtButton[i].Size = new Size(COMMAND_SIZE, COMMAND_SIZE);
                this.RtButton[i].Image = Properties.Resources.ArrowRt;
                this.RtButton[i].Click += new System.EventHandler(this.RtButtons_Click);
                this.Controls.Add(this.RtButton[i]);
            }

            // The label square starts one cell in from the top-left corner, leaving room for the
            // top and left strips.
            this.NumberLabel = new Label[GridQty][];

            for (int X = 0; X < GridQty; X++)
            {
                this.NumberLabel[X] = new Label[GridQty];
                for (int Y = 0; Y < NumberLabel[X].Length; Y++)
                {
                    this.NumberLabel[X][Y] = new Label();
                    this.NumberLabel[X][Y].Location =
                        new Point(COMMAND_SIZE * (X + 1), COMMAND_SIZE * (Y + 1));
                    this.NumberLabel[X][Y].Size = new Size(COMMAND_SIZE, COMMAND_SIZE);

                    this.NumberLabel[X][Y].Font =
                        new Font(DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Regular);
                    this.NumberLabel[X][Y].TextAlign = ContentAlignment.MiddleCenter;

                    // Start and goal are coloured as route cells from the outset; initLabel
                    // repeats this same colouring when resetting.
                    if ((X == 0 && Y == 0) || (X == (GridQty - 1) && Y == (GridQty - 1)))
                    {
                        this.NumberLabel[X][Y].BackColor = ROUTE_COLOR;
                    }
                    else
                    {
                        this.NumberLabel[X][Y].BackColor = Color.White;
                    }

                    // Every label starts as "0", so the int.Parse calls in getLabelNumber succeed
                    // on any cell.
                    setNumber(X, Y, INITIAL_NUMBER);

                    this.Controls.Add(NumberLabel[X][Y]);
                }
            }

            // Gives each of the 99 route entries its own [X, Y] pair, so the generators can write
            // coordinates in place.
            for (int i = 0; i < RouteNumber.Length; i++)
            {
                RouteNumber[i] = new int[] { 0, 0 };
            }

            // Stored for the neighbour bounds checks and the goal tests used throughout the
            // generators and checkNumberRoute.
            this.MaxPosition = GridQty - 1;

            // The grid plus one button strip on each side of each axis: with GridQty 10 this is 20
            // * 12 + 6 = 246 by 20 * 12 + 27 = 267 pixels.
            this.FormWidth = COMMAND_SIZE * (GridQty + 2) + SIDE_SIZE_X;
            this.FormHeight = COMMAND_SIZE * (GridQty + 2) + SIDE_SIZE_Y;

            this.Size = new Size(FormWidth, FormHeight);

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            // Fixed border, no maximize box and a manual start position; the form is left hidden
            // here, so showing and placing it is up to the caller.
            this.StartPosition = FormStartPosition.Manual;

            this.Visible = false;
        }

        // ----------------------------------- イベント
        #region 状態変更用イベント

        public void setEnabled(bool Enable) 
        {
            // Only the edge buttons are toggled; the labels are display-only and have no click
            // handlers.
            for (int i = 0; i < this.TpButton.Length; i++)
            {
                this.TpButton[i].Enabled = Enable;
            }
            for (int i = 0; i < this.LfButton.Length; i++)
            {
                this.LfButton[i].Enabled = Enable;
            }
            for (int i = 0; i < this.BmButton.Length; i++)
            {
                this.BmButton[i].Enabled = Enable;
            }
            for (int i = 0; i < this.RtButton.Length; i++)
            {
                this.RtButton[i].Enabled = Enable;
            }
        }

        /// <summary>
        /// Returns a new jagged [X][Y] array parsed from the label texts; changing it does not
        /// affect the labels.
        /// </summary>
        public int[][] getLabelNumber()
        {
            int[][] LabelNumber = new int[NumberLabel.Length][];
            for (int X = 0; X < NumberLabel.Length; X++)
            {
                LabelNumber[X] = new int[NumberLabel[X].Length];
                for (int Y = 0; Y < NumberLabel[X].Length; Y++)
                {
                    // int.Parse throws if a label holds non-numeric text; the methods shown here
                    // write only integer strings.
                    LabelNumber[X][Y] = int.Parse(NumberLabel[X][Y].Text);
                }
            }

            return LabelNumber;
        }

        /// <summary>
        /// Prunes a copy of the grid until only cells in +1 chains remain, then succeeds if the
        /// start still holds 1. With positive numbers, every surviving cell except the goal keeps a
        /// surviving neighbour one higher. Values rise along such a chain, so no cell repeats and
        /// the chain must end at the goal. On success the surviving cells are coloured on the real
        /// labels; on failure nothing visible changes.
        /// </summary>
        public bool checkNumberRoute()
        {
            this.CheckNumber = getLabelNumber();

            // Repeats full passes until a pass zeroes nothing. Each repeated pass zeroes at least
            // one non-zero cell, so there are at most as many passes as cells, plus one.
            bool FirstCheck = true;
            while (FirstCheck)
            {
                FirstCheck = false;
                for (int PositionX = 0; PositionX < CheckNumber.Length; PositionX++)
                {
                    for (int PositionY = 0; PositionY < CheckNumber[PositionX].Length; PositionY++)
                    {
                        // A cell survives only if some orthogonal neighbour holds its value - 1
                        // and some neighbour holds its value + 1. Zeroed cells read as 0, so a 1
                        // next to any zeroed cell still finds its predecessor.
                        bool TrPsNumberExist = checkPsNumberExist(PositionX, PositionY);
                        bool TrNtNumberExist = checkNtNumberExist(PositionX, PositionY);

                        // The start needs no predecessor and the goal needs no successor; without
                        // these exemptions neither end of a correct route could survive.
                        if (PositionX == 0 && PositionY == 0)
                        {
                            TrPsNumberExist = true;
                        }

                        if (PositionX == (this.MaxPosition) && PositionY == (this.MaxPosition))
                        {
                            TrNtNumberExist = true;
                        }

                        // Cells already at 0 are skipped, so they never set the repeat flag; this
                        // is what lets the loop end.
                        if (!(TrPsNumberExist && TrNtNumberExist))
                        {
                            if (CheckNumber[PositionX][PositionY] != INITIAL_NUMBER)
                            {
                                CheckNumber[PositionX][PositionY] = INITIAL_NUMBER;
                                FirstCheck = true;
                            }
                        }
                    }
                }
            }

            // Only the start cell decides the result: if it was pruned, or never held 1, there is
            // no complete route.
            if (CheckNumber[0][0] == 1)
            {
                for (int X = 0; X < NumberLabel.Length; X++)
                {
                    for (int Y = 0; Y < NumberLabel[X].Length; Y++)
                    {
                        // Colours every cell that survived pruning, which can include another
                        // chain that also climbs to the goal.
                        if (CheckNumber[X][Y] != INITIAL_NUMBER)
                        {
                            NumberLabel[X][Y].BackColor = ROUTE_COLOR;
                        }
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when an orthogonal neighbour inside the grid holds this cell's CheckNumber value
        /// minus 1. Each direction is bounds-checked against MaxPosition, so edge cells look only
        /// inward, and coordinates outside the grid return false.
        /// </summary>
        private bool checkPsNumberExist(int OrderX, int OrderY)
        {
            bool SmallNumberExist = false;

            if ((0 <= OrderX && OrderX <= MaxPosition)
                && (0 <= OrderY && OrderY <= MaxPosition))
            {
                if (0 < OrderY)
                {
                    int PreviousOrderY = OrderY - 1;

                    if (CheckNumber[OrderX][PreviousOrderY] == (CheckNumber[OrderX][OrderY] - 1))
                    {
                        SmallNumberExist = true;
                    }
                }
                if (0 < OrderX)
                {
                    int PreviousOrderX = OrderX - 1;

                    if (CheckNumber[PreviousOrderX][OrderY] == (CheckNumber[OrderX][OrderY] - 1))
                    {
                        SmallNumberExist = true;
                    }
                }
                if (OrderY < MaxPosition)
                {
                    int NextOrderY = OrderY + 1;

                    if (CheckNumber[OrderX][NextOrderY] == (CheckNumber[OrderX][OrderY] - 1))
                    {
                        SmallNumberExist = true;
                    }
                }
                if (OrderX < MaxPosition)
                {
                    int NextOrderX = OrderX + 1;

                    if (CheckNumber[NextOrderX][OrderY] == (CheckNumber[OrderX][OrderY] - 1))
                    {
                        SmallNumberExist = true;
                    }
                }
            }

            return SmallNumberExist;
        }

        /// <summary>
        /// Mirror of checkPsNumberExist that looks for the value plus 1 instead.
        /// </summary>
        private bool checkNtNumberExist(int OrderX, int OrderY)
        {
            bool LargeNumberExist = false;

            if ((0 <= OrderX && OrderX <= MaxPosition)
                && (0 <= OrderY && OrderY <= MaxPosition))
            {
                if (0 < OrderY)
                {
                    int PreviousOrderY = OrderY - 1;

                    if (CheckNumber[OrderX][PreviousOrderY] == (CheckNumber[OrderX][OrderY] + 1))
                    {
                        LargeNumberExist = true;
                    }
                }
                if (0 < OrderX)
                {
                    int PreviousOrderX = OrderX - 1;

                    if (CheckNumber[PreviousOrderX][OrderY] == (CheckNumber[OrderX][OrderY] + 1))
                    {
                        LargeNumberExist = true;
                    }
                }
                if (OrderY < MaxPosition)
                {
                    int NextOrderY = OrderY + 1;

                    if (CheckNumber[OrderX][NextOrderY] == (CheckNumber[OrderX][OrderY] + 1))
                    {
                        LargeNumberExist = true;
                    }
                }
                if (OrderX < MaxPosition)
                {
                    int NextOrderX = OrderX + 1;

                    if (CheckNumber[NextOrderX][OrderY] == (CheckNumber[OrderX][OrderY] + 1))
                    {
                        LargeNumberExist = true;
                    }
                }
            }

            return LargeNumberExist;
        }

        #endregion

        // ----------------------------------- 設定
        #region 部品設定用メソッド

        public void initLabel()
        {
            // Resets every label to 0 and restores the start and goal colouring, which also clears
            // ROUTE_COLOR left by a successful checkNumberRoute. The inner bound uses
            // NumberLabel.Length, which equals each column's length because the grid is square.
            for (int X = 0; X < NumberLabel.Length; X++)
            {
                for (int Y = 0; Y < NumberLabel.Length; Y++)
                {
                    if ((X == 0 && Y == 0) || (X == (MaxPosition) && Y == (MaxPosition)))
                    {
                        NumberLabel[X][Y].BackColor = ROUTE_COLOR;
                    }
                    else
                    {
                        NumberLabel[X][Y].BackColor = Color.White;
                    }

                    setNumber(X, Y, INITIAL_NUMBER);
                }
            }
        }

        /// <summary>
        /// Dispatches on ROUTE_LEVEL. The first five entries use set2DirectionRoute and the last
        /// five set3DirectionRoute, each followed by setBranchRoute with 0 to 4 branches. Any other
        /// value writes nothing. Labels are written over as they stand and are not cleared first;
        /// branches come last because setBranchRoute counts the numbered cells and extends only
        /// into cells still at 0.
        /// </summary>
        public void setRouteNumber(int RouteLevel)
        {
            if (RouteLevel == ROUTE_LEVEL[0])
            {
                set2DirectionRoute();
            }
            else if (RouteLevel == ROUTE_LEVEL[1])
            {
                set2DirectionRoute();
                setBranchRoute(1);
            }
            else if (RouteLevel == ROUTE_LEVEL[2])
            {
                set2DirectionRoute();
                setBranchRoute(2);
            }
            else if (RouteLevel == ROUTE_LEVEL[3])
            {
                set2DirectionRoute();
                setBranchRoute(3);
            }
            else if (RouteLevel == ROUTE_LEVEL[4])
            {
                set2DirectionRoute();
                setBranchRoute(4);
            }
            else if (RouteLevel == ROUTE_LEVEL[5])
            {
                set3DirectionRoute();
                setBranchRoute(0);
            }
            else if (RouteLevel == ROUTE_LEVEL[6])
            {
                set3DirectionRoute();
                setBranchRoute(1);
            }
            else if (RouteLevel == ROUTE_LEVEL[7])
            {
                set3DirectionRoute();
                setBranchRoute(2);
            }
            else if (RouteLevel == ROUTE_LEVEL[8])
            {
                set3DirectionRoute();
                setBranchRoute(3);
            }
            else if (RouteLevel == ROUTE_LEVEL[9])
            {
                set3DirectionRoute();
                setBranchRoute(4);
            }
        }

        /// <summary>
        /// Walks from (0,0) to the goal using only +X and +Y steps, writing 1, 2, 3… into the
        /// labels. It always takes MaxPosition steps on each axis, so the route has 2 * MaxPosition
        /// + 1 cells: numbers 1 to 19 on a 10-wide grid, and 1 to 99 on a 50-wide grid.
        /// </summary>
        private void set2DirectionRoute()
        {
            this.RouteNumber[0][0] = 0;
            this.RouteNumber[0][1] = 0;

            // PreX and PreY track the same cell as RouteNumber[i] and drive the edge and goal
            // tests.
            int PreX=0, PreY=0;

            for (int i = 0; i < MAX_DISPLAY_NUMBER; i++)
            {
                int NextNumber = i + 1;

                // The current cell is numbered before the goal test, so the goal itself gets the
                // final number.
                setNumber(RouteNumber[i][0], RouteNumber[i][1], NextNumber);

                int[] RandomKey = { 0, 9 };
                int RandomValue =
                    MethodsOfNumber.createRandomNumber(SeedValue++,RandomKey);

                if ((PreX == MaxPosition) && (PreY == MaxPosition))
                {
                    // 経路探索終了
                    break;
                }

                // On the right edge only +Y is left, and on the bottom edge only +X, so the walk
                // never leaves the grid.
                if (PreX == MaxPosition)
                {
                    RandomValue = 1;
                }
                else if (PreY == MaxPosition)
                {
                    RandomValue = 0;
                }

                // The ten case labels split five and five: 0, 2, 4, 5 and 6 step +X, while 1, 3,
                // 7, 8 and 9 step +Y.
                switch (RandomValue)
                {
                    case 0:
                    case 2:
                    case 4:
                    case 5:
                    case 6:

                        PreX++;
                        this.RouteNumber[NextNumber][0] = this.RouteNumber[i][0] + 1;
                        this.RouteNumber[NextNumber][1] = this.RouteNumber[i][1];
                        break;
                    case 1:
                    case 3:
                    case 7:
                    case 8:
                    case 9:

                        PreY++;
                        this.RouteNumber[NextNumber][0] = this.RouteNumber[i][0];
                        this.RouteNumber[NextNumber][1] = this.RouteNumber[i][1] + 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a route that may also step back along one axis while avoiding cells it has
        /// already used. NextRoute is drawn once from {1, 2}: 1 allows -X steps and 2 allows -Y
        /// steps, and it stays fixed across restarts.
        /// </summary>
        private void set3DirectionRoute()
        {
            this.RouteNumber[0][0] = 0;
            this.RouteNumber[0][1] = 0;

            int[] RandomKeyFirst = { 1, 2 };

            int NextRoute = MethodsOfNumber.createRandomNumber(SeedValue++,RandomKeyFirst);

            int PreX = 0;
            int PreY = 0;

            for (int PreNumber = 0; PreNumber < MAX_DISPLAY_NUMBER; PreNumber++)
            {
                int NextNumber = PreNumber + 1;

                // When NextNumber reaches 99, RouteNumber[98] is the last cell that can be
                // numbered. Unless it is the goal, every labelled route cell is reset to 0, the
                // coordinates return to (0,0), and PreNumber = -1 makes the loop increment resume
                // the walk at index 0.
                if (NextNumber == MAX_DISPLAY_NUMBER)
                {
                    if (RouteNumber[PreNumber][0] != MaxPosition
                        || RouteNumber[PreNumber][1] != MaxPosition)
                    {
                        for(int ClearNumber = 0; ClearNumber< MAX_DISPLAY_NUMBER; ClearNumber++)
                        {
                            setNumber(RouteNumber[ClearNumber][0], RouteNumber[ClearNumber][1], INITIAL_NUMBER);
                            RouteNumber[ClearNumber][0] = 0;
                            RouteNumber[ClearNumber][1] = 0;
                        }

                        PreX = 0;
                        PreY = 0;

                        PreNumber = -1;

                        continue;
                    }
                }

                setNumber(RouteNumber[PreNumber][0], RouteNumber[PreNumber][1], NextNumber);

                // Draws 0, 1 or 2: 0 tries the backward step allowed by NextRoute, 1 prefers +X
                // and 2 prefers +Y.
                int[] RandomKey = { 0, 2 };
                int RandomValue = MethodsOfNumber.createRandomNumber(SeedValue++, RandomKey);

                if ((PreX == MaxPosition) && (PreY == MaxPosition))
                {
                    // 経路探索終了
                    break;
                }

                // Edge overrides: on the right edge +Y is tried first, and on the bottom edge +X
                // is tried first.
                if (PreX == MaxPosition)
                {
                    RandomValue = 2;
                }
                else if (PreY == MaxPosition)
                {
                    RandomValue = 1;
                }

                // Each flag turns true when that neighbour of the current cell is already on this
                // attempt's route; the -X and -Y flags are also true at the grid's left or top
                // edge.
                bool ExistPositionMinusY = false;
                bool ExistPositionMinusX = false;
                bool ExistPositionPlusY = false;
                bool ExistPositionPlusX = false;

                // Scans only entries 0..PreNumber, the cells numbered so far in this attempt.
                for (int Counter = 0; Counter < NextNumber; Counter++)
                {
                    if (RouteNumber[PreNumber][1] - 1 < 0)
                    {
                        ExistPositionMinusY = true;
                    }
                    else if (RouteNumber[Counter][0] == RouteNumber[PreNumber][0]
                        && RouteNumber[Counter][1] == RouteNumber[PreNumber][1] - 1)
                    {
                        ExistPositionMinusY = true;
                    }
                    if (RouteNumber[PreNumber][0] - 1 < 0)
                    {
                        ExistPositionMinusX = true;
                    }
                    else if (RouteNumber[Counter][0] == RouteNumber[PreNumber][0] - 1
                        && RouteNumber[Counter][1] == RouteNumber[PreNumber][1])
                    {
                        ExistPositionMinusX = true;
                    }
                    if (RouteNumber[Counter][0] == RouteNumber[PreNumber][0]
                        && RouteNumber[Counter][1] == RouteNumber[PreNumber][1] + 1)
                    {
                        ExistPositionPlusY = true;
                    }
                    if (RouteNumber[Counter][0] == RouteNumber[PreNumber][0] + 1
                        && RouteNumber[Counter][1] == RouteNumber[PreNumber][1])
                    {
                        ExistPositionPlusX = true;
                    }
                }

                // Fallback order when the preferred cell is taken: with NextRoute 1 the order is
                // -X, then +X, then +Y; with NextRoute 2 it is -Y, then +Y, then +X.
                if (RandomValue == 0)
                {
                    if (NextRoute == 1)
                    {
                        if (!ExistPositionMinusX)
                        {
                            PreX--;

                            RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0] - 1;
                            RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1];
                        }
                        else if (!ExistPositionPlusX)
                        {
                            PreX++;

                            RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0] + 1;
                            RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1];
                        }
                        else if (!ExistPositionPlusY)
                        {
                            PreY++;

                            RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0];
                            RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1] + 1;
                        }
                    }
                    if (NextRoute == 2)
                    {
                        if (!ExistPositionMinusY)
                        {
                            PreY--;

                            RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0];
                            RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1] - 1;
                        }
                        else if (!ExistPositionPlusY)
                        {
                            PreY++;

                            RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0];
                            RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1] + 1;
                        }
                        else if (!ExistPositionPlusX)
                        {
                            PreX++;

                            RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0] + 1;
                            RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1];
                        }
                    }
                }
                else if (RandomValue == 1)
                {
                    // Prefers +X and falls back to +Y when that cell is already used.
                    if (!ExistPositionPlusX)
                    {
                        PreX++;

                        RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0] + 1;
                        RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1];
                    }
                    else if (!ExistPositionPlusY)
                    {
                        PreY++;

                        RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0];
                        RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1] + 1;
                    }
                }
                else if (RandomValue == 2)
                {
                    // Prefers +Y and falls back to +X when that cell is already used.
                    if (!ExistPositionPlusY)
                    {
                        PreY++;

                        RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0];
                        RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1] + 1;
                    }
                    else if (!ExistPositionPlusX)
                    {
                        PreX++;

                        RouteNumber[NextNumber][0] = RouteNumber[PreNumber][0] + 1;
                        RouteNumber[NextNumber][1] = RouteNumber[PreNumber][1];
                    }
                }
            }
        }

        /// <summary>
        /// Adds BranchQty number chains. Each grows from a random numbered cell and keeps numbering
        /// into empty neighbours, so the board gains rising sequences that leave the route.
        /// </summary>
        private void setBranchRoute(int BranchQty)
        {
            // Counts the non-zero labels. This count sets the range for picking a branch start and
            // also the index at which a branch stops numbering.
            int NumberQty = 0;

            for (int X = 0; X < NumberLabel.Length; X++)
            {
                for (int Y = 0; Y < NumberLabel.Length; Y++)
                {
                    int SetNumber = getLabelNumber(X, Y);

                    if (SetNumber != INITIAL_NUMBER)
                    {
                        NumberQty++;
                    }
                }
            }

            // The start index is drawn from {0, NumberQty - 1}. Branch steps overwrite RouteNumber
            // entries beyond their start index, so a later branch can begin on a cell of an
            // earlier branch instead of the main route.
            for (int i = 0; i < BranchQty; i++)
            {
                int[] KeyFirst = { 0, NumberQty - 1 };
                int RandomFirst = MethodsOfNumber.createRandomNumber(SeedValue++, KeyFirst);

                int RetryQty = 0;

                // j indexes RouteNumber and j + 1 is the number written, so a branch continues the
                // count of the cell it grows from. For example, from the cell showing 7 the branch
                // cells show 8, 9 and so on, at most up to NumberQty.
                for (int j = RandomFirst; j < NumberQty; j++)
                {
                    int NextNumber = j + 1;

                    // On the first step this rewrites the starting cell with the number it already
                    // shows.
                    setNumber(RouteNumber[j][0], RouteNumber[j][1], NextNumber);

                    if (NextNumber == MAX_DISPLAY_NUMBER)
                    {
                        // 表示できる最大の数字で枝の終了
                        break;
                    }

                    // Direction key {1, 4}: 1 is -Y, 2 is -X, 3 is +Y and 4 is +X. A step is taken
                    // only if the neighbour is inside the grid and still shows 0, so a branch
                    // never overwrites numbered cells.
                    int[] KeyScnd = { 1, 4 };
                    int RandomScnd = MethodsOfNumber.createRandomNumber(SeedValue++, KeyScnd);

                    bool AccessCreateRoute = false;

                    if (RandomScnd == 1 && 0 <= RouteNumber[j][1] - 1)
                    {
                        if (getLabelNumber(RouteNumber[j][0], RouteNumber[j][1] - 1) == INITIAL_NUMBER)
                        {
                            AccessCreateRoute = true;
                            RouteNumber[NextNumber][0] = RouteNumber[j][0];
                            RouteNumber[NextNumber][1] = RouteNumber[j][1] - 1;
                        }
                    }
                    if (RandomScnd == 2 && 0 <= RouteNumber[j][0] - 1)
                    {
                        if (getLabelNumber(RouteNumber[j][0] - 1, RouteNumber[j][1]) == INITIAL_NUMBER)
                        {
                            AccessCreateRoute = true;
                            RouteNumber[NextNumber][0] = RouteNumber[j][0] - 1;
                            RouteNumber[NextNumber][1] = RouteNumber[j][1];
                        }
                    }
                    if (RandomScnd == 3 && RouteNumber[j][1] + 1 <= MaxPosition)
                    {
                        if (getLabelNumber(RouteNumber[j][0], RouteNumber[j][1] + 1) == INITIAL_NUMBER)
                        {
                            AccessCreateRoute = true;
                            RouteNumber[NextNumber][0] = RouteNumber[j][0];
                            RouteNumber[NextNumber][1] = RouteNumber[j][1] + 1;
                        }
                    }
                    if (RandomScnd == 4 && RouteNumber[j][0] + 1 <= MaxPosition)
                    {
                        if (getLabelNumber(RouteNumber[j][0] + 1, RouteNumber[j][1]) == INITIAL_NUMBER)
                        {
                            AccessCreateRoute = true;
                            RouteNumber[NextNumber][0] = RouteNumber[j][0] + 1;
                            RouteNumber[NextNumber][1] = RouteNumber[j][1];
                        }
                    }
                    // A failed draw retries the same cell, because j-- cancels the loop's j++.
                    // RetryQty is never reset after a successful step, so a branch ends on its
                    // 11th failed draw overall.
                    if (!AccessCreateRoute)
                    {
                        if (RetryQty >= 10)
                        {
                            break;
                        }
                        else
                        {
                            j--;
                            RetryQty++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies a caller-supplied [X][Y] grid into the labels; it must be at least GridQty by
        /// GridQty, as getLabelNumber returns.
        /// </summary>
        public void setLabelNumber(int[][] LabelNumber)
        {
            for (int X = 0; X < NumberLabel.Length; X++)
            {
                for (int Y = 0; Y < NumberLabel.Length; Y++)
                {
                    setNumber(X, Y, LabelNumber[X][Y]);
                }
            }
        }

        /// <summary>
        /// Replaces every label still showing 0 with a number drawn from {1, 99}, leaving route and
        /// branch numbers as they are.
        /// </summary>
        public void setRandomNumber()
        {
            for (int X = 0; X < NumberLabel.Length; X++)
            {
                for (int Y = 0; Y < NumberLabel.Length; Y++)
                {
                    int RandomValue = getLabelNumber(X, Y);
                    if (RandomValue == INITIAL_NUMBER)
                    {
                        int[] RandomKey = { MIN_DISPLAY_NUMBER, MAX_DISPLAY_NUMBER };
                        setNumber(X, Y, MethodsOfNumber.createRandomNumber(SeedValue++, RandomKey));
                    }
                }
            }
        }

        #endregion

        // ----------------------------------- 設定
        #region 数値設定用メソッド

        public void setNumber(int GridPositionX, int GridPositionY, int DisplayNumber)
        {
            // The number is stored only as label text; every other method reads the grid back from
            // these strings.
            this.NumberLabel[GridPositionX][GridPositionY].Text = DisplayNumber.ToString();
        }

        /// <summary>
        /// Rotates column X up one place, text only: each cell takes the text of the cell below,
        /// and the bottom cell gets the old top text, so 1, 2, 3 from the top becomes 2, 3, 1.
        /// Background colours stay where they are.
        /// </summary>
        public void moveNumberToTop(int GridPositionX)
        {
            string TopNumber = NumberLabel[GridPositionX][0].Text;

            for (int PresentPosition = 0; PresentPosition < NumberLabel.Length; PresentPosition++)
            {
                int NextPosition = PresentPosition + 1;

                // The last index wraps around to the saved top text, since its text below does not
                // exist.
                if (NextPosition == NumberLabel.Length)
                {
                    NumberLabel[GridPositionX][PresentPosition].Text = TopNumber;
                }
                else
                {
                    NumberLabel[GridPositionX][PresentPosition].Text = NumberLabel[GridPositionX][NextPosition].Text;
                }
            }
        }

        /// <summary>
        /// The same rotation along row Y toward the left: the rightmost cell receives the old
        /// leftmost text.
        /// </summary>
        public void moveNumberToLeft(int GridPositionY)
        {
            string LeftNumber = NumberLabel[0][GridPositionY].Text;

            for (int PresentPosition = 0; PresentPosition < NumberLabel.Length; PresentPosition++)
            {
                int NextPosition = PresentPosition + 1;

                if (NextPosition == NumberLabel.Length)
                {
                    NumberLabel[PresentPosition][GridPositionY].Text = LeftNumber;
                }
                else
                {
                    NumberLabel[PresentPosition][GridPositionY].Text =
                        NumberLabel[NextPosition][GridPositionY].Text;
                }
            }
        }

        /// <summary>
        /// Rotates column X down one place. It walks from the bottom up so each cell copies the one
        /// above it before that one is overwritten, and the old bottom text wraps to the top: 1, 2,
        /// 3 becomes 3, 1, 2.
        /// </summary>
        public void moveNumberToBottom(int GridPositionX)
        {
            // A local copy of the highest index, equal to the MaxPosition field.
            int MaxPosition = NumberLabel.Length - 1;
            string BottomNumber = NumberLabel[GridPositionX][MaxPosition].Text;

            for (int Decrement = 0; Decrement < NumberLabel.Length; Decrement++)
            {
                int PreviousPosition = NumberLabel.Length - Decrement - 1;
                int NextPosition = PreviousPosition - 1;

                if (PreviousPosition == 0)
                {
                    NumberLabel[GridPositionX][PreviousPosition].Text = BottomNumber;
                }
                else
                {
                    NumberLabel[GridPositionX][PreviousPosition].Text =
                        NumberLabel[GridPositionX][NextPosition].Text;
                }
            }
        }

        /// <summary>
        /// Row counterpart of moveNumberToBottom: the old rightmost text wraps to the leftmost
        /// cell.
        /// </summary>
        public void moveNumberToRight(int GridPositionY)
        {
            int MaxPosition = NumberLabel.Length - 1;
            string RightNumber = NumberLabel[MaxPosition][GridPositionY].Text;

            for (int Decrement = 0; Decrement < NumberLabel.Length; Decrement++)
            {
                int PreviousPosition = NumberLabel.Length - Decrement - 1;
                int NextPosition = PreviousPosition - 1;

                if (PreviousPosition == 0)
                {
                    NumberLabel[PreviousPosition][GridPositionY].Text = RightNumber;
                }
                else
                {
                    NumberLabel[PreviousPosition][GridPositionY].Text =
                        NumberLabel[NextPosition][GridPositionY].Text;
                }
            }
        }

        #endregion

        // ----------------------------------- 取得
        #region 状態取得用メソッド

        private int getLabelNumber(int GridPositionX, int GridPositionY)
        {
            // Single-cell parse used by the generators to test whether a cell is still 0.
            int DisplayNumber = int.Parse(this.NumberLabel[GridPositionX][GridPositionY].Text);

            return DisplayNumber;
        }

        #endregion

        #region 移動イベント

        /// <summary>
        /// Raised once per top-button click; all four Move…Event events pass the clicked button and
        /// the click arguments straight through.
        /// </summary>
        public event NRPuzzleEventDelegate MoveTpEvent;
        private void TpButtons_Click(Object o, EventArgs ea)
        {
            Button SearchButton = (Button)o;

            for (int i = 0; i < this.TpButton.Length; i++)
            {
                // Matches the sender by reference to find which column's button was clicked.
                if (SearchButton == this.TpButton[i])
                {
                    this.SelectTpPosition = i;
                    break;
                }
            }
            if (this.MoveTpEvent != null) { MoveTpEvent(o, ea); }

            // Because of this reset, SelectTpPosition reads -1 anywhere outside a MoveTpEvent
            // handler; the other three click handlers follow the same pattern.
            this.SelectTpPosition = INITIAL_POSITION;
        }

        public event NRPuzzleEventDelegate MoveLfEvent;
        private void LfButtons_Click(Object o, EventArgs ea)
        {
            Button SearchButton = (Button)o;

            for (int i = 0; i < this.LfButton.Length; i++)
            {
                if (SearchButton == this.LfButton[i])
                {
                    this.SelectLfPosition = i;
                    break;
                }
            }
            if (this.MoveLfEvent != null) { MoveLfEvent(o, ea); }

            this.SelectLfPosition = INITIAL_POSITION;
        }

        public event NRPuzzleEventDelegate MoveBmEvent;
        private void BmButtons_Click(Object o, EventArgs ea)
        {
            Button SearchButton = (Button)o;

            for (int i = 0; i < this.BmButton.Length; i++)
            {
                if (SearchButton == this.BmButton[i])
                {
                    this.SelectBmPosition = i;
                    break;
                }
            }
            if (this.MoveBmEvent != null) { MoveBmEvent(o, ea); }

            this.SelectBmPosition = INITIAL_POSITION;
        }

        public event NRPuzzleEventDelegate MoveRtEvent;
        private void RtButtons_Click(Object o, EventArgs ea)
        {
            Button SearchButton = (Button)o;

            for (int i = 0; i < this.RtButton.Length; i++)
            {
                if (SearchButton == this.RtButton[i])
                {
                    this.SelectRtPosition = i;
                    break;
                }
            }
            if (this.MoveRtEvent != null) { MoveRtEvent(o, ea); }

            this.SelectRtPosition = INITIAL_POSITION;
        }
        #endregion
    }
}
