using System;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// The base type is UInt32 because paper deck fields marshal it as 4 bytes; the value ranges
    /// start at 0, 256, 512 and 768 to set the mode apart.
    /// </summary>
    internal enum CODE_WIDTH : UInt32
    {
        // size of paper, normal mode
        kIsoA0 = 0,
        /// <summary>
        /// Codes in each range are consecutive, and the native side reads them by numeric value, so
        /// inserting a member would renumber every code after it.
        /// </summary>
        kIsoA1 = 1,
        kIsoA2 = 2,
        kIsoA3 = 3,
        kIsoA4 = 4,
        kJisB1 = 5,
        kIsoB1 = 6,
        kJisB2 = 7,
        kJisB3 = 8,
        kJisB4 = 9,
        kJisB5 = 10,
        k900mm = 11,	// 900mm	(FlipFlopper)
        k891mm = 12,	// 891mm	(FlipFlopper)
        k880mm = 13,	// 880mm	(FlipFlopper)
        k700mm = 14,	// 700mm	(FlipFlopper)
        k620mm = 15,	// 620mm	(FlipFlopper)
        k610mm = 16,	// 610mm	(FlipFlopper)
        k440mm = 17,	// 440mm	(FlipFlopper)
        /// <summary>
        /// The normal-mode range ends at 18; the inch range starts at 256.
        /// </summary>
        k310mm = 18,	// 310mm	(FlipFlopper)

        // size of paper, inch mode
        k36inch = 256,
        k34inch = 257,
        k30inch = 258,
        k24inch = 259,
        k22inch = 260,
        k18inch = 261,
        k17inch = 262,
        k15inch = 263,
        k12inch = 264,
        k11inch = 265,
        k09inch = 266,
        /// <summary>
        /// The inch range ends at 267.
        /// </summary>
        k08_5inch = 267,

        // size of paper, normal & portrait mode
        kIsoA0_P = 512,
        kIsoA1_L = 513,
        kIsoA1_P = 514,
        kIsoA2_L = 515,
        kIsoA2_P = 516,
        kIsoA3_L = 517,
        kIsoA3_P = 518,
        kIsoA4_L = 519,
        kIsoA4_P = 520,
        kJisB1_P = 521,
        kJisB2_L = 522,
        kJisB2_P = 523,
        kJisB3_L = 524,
        kJisB3_P = 525,
        kJisB4_L = 526,
        kJisB4_P = 527,
        kIsoB1_P = 528,
        k900x1189mm = 529,	// 900x1189mm	(FlipFlopper)
        k900x594mm = 530,	// 900x594mm	(FlipFlopper)
        k880x1250mm = 531,	// 880x1250mm	(FlipFlopper)
        k880x625mm = 532,	// 880x625mm	(FlipFlopper)
        k700x1000mm = 533,	// 700x1000mm	(FlipFlopper)
        k700x500mm = 534,	// 700x500mm   (FlipFlopper)
        k620x880mm = 535,	// 620x880mm		(FlipFlopper)
        k620x440mm = 536,	// 620x440mm		(FlipFlopper)
        k610x880mm = 537,	// 610x880mm		(FlipFlopper)
        k610x440mm = 538,	// 610x440mm		(FlipFlopper)
        k440x620mm = 539,	// 440x620mm		(FlipFlopper)
        k440x310mm = 540,	// 440x310mm		(FlipFlopper)
        k310x440mm = 541,	// 310x440mm		(FlipFlopper)
        k310x220mm = 542,	// 310x220mm	(FlipFlopper)
        k891x1189mm = 543,	// 891x1189mm	(FlipFlopper)
        k891x594mm = 544,	// 891x594mm	(FlipFlopper)
        k880x1230mm = 545,	// 880x1230mm	(FlipFlopper)
        k880x620mm = 546,	// 880x620mm	(FlipFlopper)
        k310x210mm = 547,	// @1.2.0.0
        /// <summary>
        /// Codes 547 and 548 carry on after the 18 FlipFlopper sizes, so new sizes in this range
        /// take 549 onward.
        /// </summary>
        k900x1500mm = 548,	// @1.2.0.0

        // size of paper, inch & portrait mode
        k36x48inch = 768,
        k36x24inch = 769,
        k34x44inch = 770,
        k34x22inch = 771,
        k30x42inch = 772,
        k30x21inch = 773,
        k24x36inch = 774,
        k24x18inch = 775,
        k22x34inch = 776,
        k22x17inch = 777,
        k18x24inch = 778,
        k18x12inch = 779,
        k17x22inch = 780,
        k17x11inch = 781,
        k15x21inch = 782,
        k15x10_5inch = 783,
        k12x18inch = 784,
        k12x09inch = 785,
        k11x17inch = 786,
        k11x08_5inch = 787,
        k09x12inch = 788,
        /// <summary>
        /// The inch-portrait range ends at 789.
        /// </summary>
        k08_5x11inch = 789,

        /// <summary>
        /// All bits set; read as a signed 4-byte value this is -1.
        /// </summary>
        kInvalid = 0xffffffff // Invalid value
    }
}
