/*
 * Fixed schedule of target appearances, one AppearData per entry, each pairing a time with a
 * NekomimiMaid or Shujinko target type. Times rise strictly from 0 to 1300, and the spacing
 * tightens in the middle: 30 apart at the start, down to 2 apart between 750 and 758, then wider
 * again towards the end. Two entries with time 0 and no type follow the last timed one.
 */
using LiftSkirts.Model;

namespace LiftSkirts.Data {
	/// <summary>
	/// Holds only the static data array; there is no logic here, and callers index into data
	/// directly.
	/// </summary>
	public class TargetTable {
		
		/// <summary>
		/// Shared mutable static array: any change to an element is seen by every reader. A
		/// sequence reading in index order can spot the end by the time dropping from 1300 back to
		/// 0. The second time-0 entry lets code that looks one element past that marker stay inside
		/// the array. Those two entries leave type at its default value.
		/// </summary>
		public static AppearData[] data = new AppearData[] {
            // 0
            new AppearData { time = 0, type = TargetType.NekomimiMaid },
            // 30
            new AppearData { time = 30, type = TargetType.NekomimiMaid },
            // 60
            new AppearData { time = 60, type = TargetType.NekomimiMaid },
            // 90
            new AppearData { time = 90, type = TargetType.NekomimiMaid },
            // 120
            new AppearData { time = 120, type = TargetType.NekomimiMaid },
            // 180
            new AppearData { time = 180, type = TargetType.Shujinko },
            // 210
            new AppearData { time = 210, type = TargetType.NekomimiMaid },
            // 250
            new AppearData { time = 250, type = TargetType.NekomimiMaid },
            // 275
            new AppearData { time = 275, type = TargetType.NekomimiMaid },
            // 300
            new AppearData { time = 300, type = TargetType.NekomimiMaid },
            // 330
            new AppearData { time = 330, type = TargetType.NekomimiMaid },
            // 450
            new AppearData { time = 450, type = TargetType.NekomimiMaid },
            // 460
            new AppearData { time = 460, type = TargetType.NekomimiMaid },
            // 480
            new AppearData { time = 480, type = TargetType.NekomimiMaid },
            // 500
            new AppearData { time = 500, type = TargetType.NekomimiMaid },
            // 520
            new AppearData { time = 520, type = TargetType.Shujinko },
            // 540
            new AppearData { time = 540, type = TargetType.NekomimiMaid },
            // 550
            new AppearData { time = 550, type = TargetType.NekomimiMaid },
            // 560
            new AppearData { time = 560, type = TargetType.NekomimiMaid },
            // 580
            new AppearData { time = 580, type = TargetType.NekomimiMaid },
            // 590
            new AppearData { time = 590, type = TargetType.NekomimiMaid },
            // 600
            new AppearData { time = 600, type = TargetType.NekomimiMaid },
            // 610
            new AppearData { time = 610, type = TargetType.NekomimiMaid },
            // 620
            new AppearData { time = 620, type = TargetType.NekomimiMaid },
            // 630
            new AppearData { time = 630, type = TargetType.Shujinko },
            // 640
            new AppearData { time = 640, type = TargetType.NekomimiMaid },
            // 650
            new AppearData { time = 650, type = TargetType.Shujinko },
            // 660
            new AppearData { time = 660, type = TargetType.NekomimiMaid },
            // 670
            new AppearData { time = 670, type = TargetType.NekomimiMaid },
            // 675
            new AppearData { time = 675, type = TargetType.NekomimiMaid },
            // 680
            new AppearData { time = 680, type = TargetType.NekomimiMaid },
            // 685
            new AppearData { time = 685, type = TargetType.NekomimiMaid },
            // 690
            new AppearData { time = 690, type = TargetType.Shujinko },
            // 695
            new AppearData { time = 695, type = TargetType.NekomimiMaid },
            // 700
            new AppearData { time = 700, type = TargetType.Shujinko },
            // 705
            new AppearData { time = 705, type = TargetType.Shujinko },
            // 730
            new AppearData { time = 730, type = TargetType.NekomimiMaid }, 
            // 734
            new AppearData { time = 734, type = TargetType.NekomimiMaid },
            // 738
            new AppearData { time = 738, type = TargetType.NekomimiMaid },
            // 742
            new AppearData { time = 742, type = TargetType.NekomimiMaid },
            // 750
            new AppearData { time = 750, type = TargetType.Shujinko },
            // 752
            new AppearData { time = 752, type = TargetType.Shujinko },
            // 754
            new AppearData { time = 754, type = TargetType.NekomimiMaid },
            // 756
            new AppearData { time = 756, type = TargetType.NekomimiMaid },
            // 758
            new AppearData { time = 758, type = TargetType.NekomimiMaid },
            // 760
            new AppearData { time = 760, type = TargetType.Shujinko },
            // 762
            new AppearData { time = 762, type = TargetType.NekomimiMaid },
            // 766
            new AppearData { time = 766, type = TargetType.Shujinko },
            // 768
            new AppearData { time = 768, type = TargetType.NekomimiMaid },
            // 770
            new AppearData { time = 770, type = TargetType.Shujinko },
            // 774
            new AppearData { time = 774, type = TargetType.NekomimiMaid },
            // 776
            new AppearData { time = 776, type = TargetType.Shujinko },
            // 778
            new AppearData { time = 778, type = TargetType.NekomimiMaid },
            // 780
            new AppearData { time = 780, type = TargetType.NekomimiMaid },
            // 782
            new AppearData { time = 782, type = TargetType.Shujinko },
            // 784
            new AppearData { time = 784, type = TargetType.Shujinko },
            // 788
            new AppearData { time = 788, type = TargetType.NekomimiMaid },
            // 792
            new AppearData { time = 792, type = TargetType.Shujinko },
            // 794
            new AppearData { time = 794, type = TargetType.NekomimiMaid },
            // 796
            new AppearData { time = 796, type = TargetType.NekomimiMaid },
            // 800
            new AppearData { time = 800, type = TargetType.Shujinko },
            // 802
            new AppearData { time = 802, type = TargetType.NekomimiMaid },
            // 804
            new AppearData { time = 804, type = TargetType.Shujinko },
            // 807
            new AppearData { time = 807, type = TargetType.NekomimiMaid },
            // 810
            new AppearData { time = 810, type = TargetType.NekomimiMaid },
            // 811
            new AppearData { time = 811, type = TargetType.Shujinko },
            // 813
            new AppearData { time = 813, type = TargetType.NekomimiMaid },
            // 820
            new AppearData { time = 820, type = TargetType.Shujinko },
            // 830
            new AppearData { time = 830, type = TargetType.Shujinko },
            // 840
            new AppearData { time = 840, type = TargetType.NekomimiMaid },
            // 850
            new AppearData { time = 850, type = TargetType.NekomimiMaid },
            // 855
            new AppearData { time = 855, type = TargetType.Shujinko },
            // 860
            new AppearData { time = 860, type = TargetType.NekomimiMaid },
            // 865
            new AppearData { time = 865, type = TargetType.Shujinko },
            // 875
            new AppearData { time = 875, type = TargetType.Shujinko },
            // 885
            new AppearData { time = 885, type = TargetType.NekomimiMaid },
            // 890
            new AppearData { time = 890, type = TargetType.NekomimiMaid },
            // 900
            new AppearData { time = 900, type = TargetType.NekomimiMaid },
            // 905
            new AppearData { time = 905, type = TargetType.Shujinko },
            // 910
            new AppearData { time = 910, type = TargetType.NekomimiMaid },
            // 920
            new AppearData { time = 920, type = TargetType.NekomimiMaid },
            // 925
            new AppearData { time = 925, type = TargetType.Shujinko },
            // 930
            new AppearData { time = 930, type = TargetType.NekomimiMaid },
            // 940
            new AppearData { time = 940, type = TargetType.NekomimiMaid },
            // 960
            new AppearData { time = 960, type = TargetType.NekomimiMaid },
            // 970
            new AppearData { time = 970, type = TargetType.Shujinko },
            // 980
            new AppearData { time = 980, type = TargetType.NekomimiMaid },
            // 1000
            new AppearData { time = 1000, type = TargetType.NekomimiMaid },
            // 1010
            new AppearData { time = 1010, type = TargetType.Shujinko },
            // 1020
            new AppearData { time = 1020, type = TargetType.NekomimiMaid },
            // 1040
            new AppearData { time = 1040, type = TargetType.NekomimiMaid },
            // 1080
            new AppearData { time = 1080, type = TargetType.NekomimiMaid },
            // 1200
            new AppearData { time = 1200, type = TargetType.Shujinko },
            // 1220
            new AppearData { time = 1220, type = TargetType.NekomimiMaid },
            // 1260
            new AppearData { time = 1260, type = TargetType.NekomimiMaid },
            // 1280
            new AppearData { time = 1280, type = TargetType.Shujinko },
            // 1300
            new AppearData { time = 1300, type = TargetType.NekomimiMaid },
            
            // 終了
            new AppearData { time = 0 },
            // 足りない時用
            new AppearData { time = 0 }
        
        };
	}
}
