using LiftSkirts.Model;

namespace LiftSkirts.Data {
	public class TargetTable {
		
		public static AppearData[] data = new AppearData[] {
            // 0
            new AppearData { time = 0, type = Model.TargetType.NekomimiMaid },
            // 30
            new AppearData { time = 30, type = Model.TargetType.NekomimiMaid },
            // 60
            new AppearData { time = 60, type = Model.TargetType.NekomimiMaid },
            // 90
            new AppearData { time = 90, type = Model.TargetType.NekomimiMaid },
            // 120
            new AppearData { time = 120, type = Model.TargetType.NekomimiMaid },
            // 180
            new AppearData { time = 180, type = Model.TargetType.Shujinko },
            // 210
            new AppearData { time = 210, type = Model.TargetType.NekomimiMaid },
            // 250
            new AppearData { time = 250, type = Model.TargetType.NekomimiMaid },
            // 275
            new AppearData { time = 275, type = Model.TargetType.NekomimiMaid },
            // 300
            new AppearData { time = 300, type = Model.TargetType.NekomimiMaid },
            // 330
            new AppearData { time = 330, type = Model.TargetType.NekomimiMaid },
            // 450
            new AppearData { time = 450, type = Model.TargetType.NekomimiMaid },
            // 460
            new AppearData { time = 460, type = Model.TargetType.NekomimiMaid },
            // 480
            new AppearData { time = 480, type = Model.TargetType.NekomimiMaid },
            // 500
            new AppearData { time = 500, type = Model.TargetType.NekomimiMaid },
            // 520
            new AppearData { time = 520, type = Model.TargetType.Shujinko },
            // 540
            new AppearData { time = 540, type = Model.TargetType.NekomimiMaid },
            // 550
            new AppearData { time = 550, type = Model.TargetType.NekomimiMaid },
            // 560
            new AppearData { time = 560, type = Model.TargetType.NekomimiMaid },
            // 580
            new AppearData { time = 580, type = Model.TargetType.NekomimiMaid },
            // 590
            new AppearData { time = 590, type = Model.TargetType.NekomimiMaid },
            // 600
            new AppearData { time = 600, type = Model.TargetType.NekomimiMaid },
            // 610
            new AppearData { time = 610, type = Model.TargetType.NekomimiMaid },
            // 620
            new AppearData { time = 620, type = Model.TargetType.NekomimiMaid },
            // 630
            new AppearData { time = 630, type = Model.TargetType.Shujinko },
            // 640
            new AppearData { time = 640, type = Model.TargetType.NekomimiMaid },
            // 650
            new AppearData { time = 650, type = Model.TargetType.Shujinko },
            // 660
            new AppearData { time = 660, type = Model.TargetType.NekomimiMaid },
            // 670
            new AppearData { time = 670, type = Model.TargetType.NekomimiMaid },
            // 675
            new AppearData { time = 675, type = Model.TargetType.NekomimiMaid },
            // 680
            new AppearData { time = 680, type = Model.TargetType.NekomimiMaid },
            // 685
            new AppearData { time = 685, type = Model.TargetType.NekomimiMaid },
            // 690
            new AppearData { time = 690, type = Model.TargetType.Shujinko },
            // 695
            new AppearData { time = 695, type = Model.TargetType.NekomimiMaid },
            // 700
            new AppearData { time = 700, type = Model.TargetType.Shujinko },
            // 705
            new AppearData { time = 705, type = Model.TargetType.Shujinko },
            // 730
            new AppearData { time = 730, type = Model.TargetType.NekomimiMaid }, 
            // 734
            new AppearData { time = 734, type = Model.TargetType.NekomimiMaid },
            // 738
            new AppearData { time = 738, type = Model.TargetType.NekomimiMaid },
            // 742
            new AppearData { time = 742, type = Model.TargetType.NekomimiMaid },
            // 750
            new AppearData { time = 750, type = Model.TargetType.Shujinko },
            // 752
            new AppearData { time = 752, type = Model.TargetType.Shujinko },
            // 754
            new AppearData { time = 754, type = Model.TargetType.NekomimiMaid },
            // 756
            new AppearData { time = 756, type = Model.TargetType.NekomimiMaid },
            // 758
            new AppearData { time = 758, type = Model.TargetType.NekomimiMaid },
            // 760
            new AppearData { time = 760, type = Model.TargetType.Shujinko },
            // 762
            new AppearData { time = 762, type = Model.TargetType.NekomimiMaid },
            // 766
            new AppearData { time = 766, type = Model.TargetType.Shujinko },
            // 768
            new AppearData { time = 768, type = Model.TargetType.NekomimiMaid },
            // 770
            new AppearData { time = 770, type = Model.TargetType.Shujinko },
            // 774
            new AppearData { time = 774, type = Model.TargetType.NekomimiMaid },
            // 776
            new AppearData { time = 776, type = Model.TargetType.Shujinko },
            // 778
            new AppearData { time = 778, type = Model.TargetType.NekomimiMaid },
            // 780
            new AppearData { time = 780, type = Model.TargetType.NekomimiMaid },
            // 782
            new AppearData { time = 782, type = Model.TargetType.Shujinko },
            // 784
            new AppearData { time = 784, type = Model.TargetType.Shujinko },
            // 788
            new AppearData { time = 788, type = Model.TargetType.NekomimiMaid },
            // 792
            new AppearData { time = 792, type = Model.TargetType.Shujinko },
            // 794
            new AppearData { time = 794, type = Model.TargetType.NekomimiMaid },
            // 796
            new AppearData { time = 796, type = Model.TargetType.NekomimiMaid },
            // 800
            new AppearData { time = 800, type = Model.TargetType.Shujinko },
            // 802
            new AppearData { time = 802, type = Model.TargetType.NekomimiMaid },
            // 804
            new AppearData { time = 804, type = Model.TargetType.Shujinko },
            // 807
            new AppearData { time = 807, type = Model.TargetType.NekomimiMaid },
            // 810
            new AppearData { time = 810, type = Model.TargetType.NekomimiMaid },
            // 811
            new AppearData { time = 811, type = Model.TargetType.Shujinko },
            // 813
            new AppearData { time = 813, type = Model.TargetType.NekomimiMaid },
            // 820
            new AppearData { time = 820, type = Model.TargetType.Shujinko },
            // 830
            new AppearData { time = 830, type = Model.TargetType.Shujinko },
            // 840
            new AppearData { time = 840, type = Model.TargetType.NekomimiMaid },
            // 850
            new AppearData { time = 850, type = Model.TargetType.NekomimiMaid },
            // 855
            new AppearData { time = 855, type = Model.TargetType.Shujinko },
            // 860
            new AppearData { time = 860, type = Model.TargetType.NekomimiMaid },
            // 865
            new AppearData { time = 865, type = Model.TargetType.Shujinko },
            // 875
            new AppearData { time = 875, type = Model.TargetType.Shujinko },
            // 885
            new AppearData { time = 885, type = Model.TargetType.NekomimiMaid },
            // 890
            new AppearData { time = 890, type = Model.TargetType.NekomimiMaid },
            // 900
            new AppearData { time = 900, type = Model.TargetType.NekomimiMaid },
            // 905
            new AppearData { time = 905, type = Model.TargetType.Shujinko },
            // 910
            new AppearData { time = 910, type = Model.TargetType.NekomimiMaid },
            // 920
            new AppearData { time = 920, type = Model.TargetType.NekomimiMaid },
            // 925
            new AppearData { time = 925, type = Model.TargetType.Shujinko },
            // 930
            new AppearData { time = 930, type = Model.TargetType.NekomimiMaid },
            // 940
            new AppearData { time = 940, type = Model.TargetType.NekomimiMaid },
            // 960
            new AppearData { time = 960, type = Model.TargetType.NekomimiMaid },
            // 970
            new AppearData { time = 970, type = Model.TargetType.Shujinko },
            // 980
            new AppearData { time = 980, type = Model.TargetType.NekomimiMaid },
            // 1000
            new AppearData { time = 1000, type = Model.TargetType.NekomimiMaid },
            // 1010
            new AppearData { time = 1010, type = Model.TargetType.Shujinko },
            // 1020
            new AppearData { time = 1020, type = Model.TargetType.NekomimiMaid },
            // 1040
            new AppearData { time = 1040, type = Model.TargetType.NekomimiMaid },
            // 1080
            new AppearData { time = 1080, type = Model.TargetType.NekomimiMaid },
            // 1200
            new AppearData { time = 1200, type = Model.TargetType.Shujinko },
            // 1220
            new AppearData { time = 1220, type = Model.TargetType.NekomimiMaid },
            // 1260
            new AppearData { time = 1260, type = Model.TargetType.NekomimiMaid },
            // 1280
            new AppearData { time = 1280, type = Model.TargetType.Shujinko },
            // 1300
            new AppearData { time = 1300, type = Model.TargetType.NekomimiMaid },
            
            // 終了
            new AppearData { time = 0 },
            // 足りない時用
            new AppearData { time = 0 }
        
        };
	}
}
