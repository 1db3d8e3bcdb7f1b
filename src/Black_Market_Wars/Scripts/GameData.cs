using System;
using UnityEngine;

/// <summary>
/// Every field is static, so all instances share one copy. Unity's serializer skips static fields,
/// which means inspector or scene data cannot change these values; they come only from the
/// initializers below and from Main.
/// </summary>
[Serializable]
public class GameData : MonoBehaviour
{

	/// <summary>
	/// Index 0 is an int[] while indices 1 to 3 are float[], so a reader must not cast every
	/// element to the same array type. Each float row has four values; the fourth values are 180,
	/// 90 and -90.
	/// </summary>
	public static UnityScript.Lang.Array dudeOffset = new UnityScript.Lang.Array( new System.Object[]{
        new int[]{ 
       		0,0,0,0
		}, new float[]{
            -.95f,
			0,
			.2f,
			180
		}
        , new float[]{
            -1,
            .1f,
            .2f,
            90
        }
        , new float[]{
            -1,
            -.1f,
            .2f,
            -90
        }
    });
	/// <summary>
	/// Entries are ordered by rank, with rank n at index n - 1 per the labels: 0 for rank 1 and
	/// 2000 for rank 2. Only indices 0 and 1 exist until Main has appended the rest.
	/// </summary>
	public static UnityScript.Lang.Array rankLevels = new UnityScript.Lang.Array( new System.Object[]{
        0
		// Rank 1: $0
	
        , 2000
        // Rank 2: $2,000
    });

    /// <summary>
    /// Index 0 is a header string naming the five columns, so rank n's row sits at index n (1 to
    /// 12), and code indexing by rank must skip the string. Each row is an int[5] in header order.
    /// No column ever decreases from one rank to the next, and every column tops out at 100. The
    /// jump column (third value) stays a multiple of 20, as the header requires: 0, 0, 40, 60, 60,
    /// 80, then 100.
    /// </summary>
    public static UnityScript.Lang.Array rankPerks = new UnityScript.Lang.Array(new System.Object[]{
        "[nitro,shield,jump(must be increments of 20),hovercraft,glider]",
        new int[]{
            40,  
            0,
            0,
            0,
            0
        }, // Rank 1: 
        new int[]{
            50,
            40,
            0,
            0,
            0
        }, // Rank 2: 
        new int[]{
            60,
            50,
            40,
            0,
            0
        }, // Rank 3: 
        new int[]{
            70,  
            60,
            60,
            40,
            0
        }, // Rank 4: 
        new int[]{
            80,
            70,
            60,
            50,
            40
        }, // Rank 5: 
        new int[]{
            90,
            80,
            80,
            60,
            50
        }, // Rank 6: 
        new int[]{
            100,
            100,
            100,
            70,
            60
        }, // Rank 7: 
        new int[]{
            100,
            100,
            100,
            80,
            70
        }, // Rank 8: 
        new int[]{
            100,
            100,
            100,
            90,
            80
        }, // Rank 9: 
        new int[]{
            100,
            100,
            100,
            95,
            90
        }, // Rank 10: 
        new int[]{
            100,
            100,
            100,
            100,
            95
        }, // Rank 11: 
        new int[]{
            100,
            100,
            100,
            100,
            100 
        } // Rank 12: 
    });
	
	/// <summary>
	/// This is a flat list in which the strings "RANK n" and "END n" bracket each rank's positions,
	/// so a reader has to scan for those exact strings. Changing their spelling or spacing breaks
	/// the lookup. Ranks run 1 to 12 in order. Rank 1, for example, has six Vector3 points between
	/// "RANK 1" and "END 1". The first point after each RANK marker carries the location's name.
	/// </summary>
	public static UnityScript.Lang.Array dudePos = new UnityScript.Lang.Array(new System.Object[]{
		// NOTES FOR THIS ARRAY...
		// ONLY SET X & Z VALUES BECAUSE Y IS MEASURED FROM GROUND LEVEL
		// RANK PATHS MUST BE LAID OUT IN SEQUENTIAL ORDER
		// EACH RANK PATH MUST BE FOLLOWED BY "END" AND THE NUMBER THAT IT IS BEFORE THE NEXT RANK NUMBER
		// EACH CAR MUST BE FOLLOWED BY "END" AND THE NUMBER THAT IT IS BEFORE THE NEXT CAR NUMBER
		// WHEN DRUG PICKED UP, THE PLAYER DROPS THE CAR
		// WHEN THE PLAYER APPROACHES A LARGE TRUCK STOP, A TECHNICIAN WILL APPROACH THE PLAYER, GRAB POINTS TO FIX, & THEN WON'T COME BACK UNTIL PLAYER PICKS UP MORE DRUGS


		// RANK 1 PATH
		"RANK 1",
		new Vector3( 807.9f, 20.5f, 962f ),	// Location Parking 1
		new Vector3( 661f, 21.9f, 1132.3f ),
		new Vector3( 522.8f, 12.2f, 1339f ),
		new Vector3( 935.2f, 22.7f, 1505f ),
		new Vector3( 1065.3f, 19.26f, 1217.8f ),
		new Vector3( 879.6f, 23.6f, 983f ),
		"END 1",	// Rank 1 END


		// RANK 2 PATH
		"RANK 2",
		new Vector3( 785.6f, 42.3f, 1205f ), // Radio Tower
		new Vector3( 852.7f, 28.5f, 1199.4f ),
		new Vector3( 915.4f, 43.9f, 1211.2f ),
		new Vector3( 905.8f, 20.2f, 1277.2f ),
		new Vector3( 812.2f, 34.7f, 1249.8f ),
		new Vector3( 960.5f, 22.8f, 1212.4f ),
		new Vector3( 954f, 32.1f, 1312f ),
		new Vector3( 852.3f, 33.1f, 1347.9f ),
		new Vector3( 826.5f, 42.6f, 1401.1f ),
		new Vector3( 733.4f, 41.6f, 1392.7f ),
		new Vector3( 753.5f, 27.3f, 1324.2f ),
		new Vector3( 625.6f, 20.2f, 1043f ),
		new Vector3( 503.8f, 50.9f, 1021.5f ),
		new Vector3( 448.6f, 51.2f, 958.7f ),
		new Vector3( 329.1f, 77.5f, 941.2f ), 
		new Vector3( 293.1f, 30.5f, 874.8f ),
		new Vector3( 245.8f, 34.8f, 802.1f ),
		new Vector3( 210.7f, 27.6f, 953f ),
		new Vector3( 225.3f, 13.5f, 1146.1f ),
		new Vector3( 171.4f, 11.4f, 1092.8f ),
		new Vector3( 344.5f, 30.4f, 1126.8f ),
		new Vector3( 355.8f, 40.8f, 1249.8f ),
		new Vector3( 608.9f, 22.5f, 1143.5f ), 
		new Vector3( 589.5f, 23.1f, 791.8f ),
		new Vector3( 428.9f, 44.3f, 704.4f ),
		new Vector3( 547.4f, 37.5f, 673.5f ),
		"END 2",	// Rank 2 END


		// RANK 3 PATH	
		"RANK 3",	
 		new Vector3( 776.2f, 52.9f, 1388.4f ), // Broken Down Truck
		new Vector3( 802f, 60f, 1328.4f ),
		new Vector3( 849.1f, 46.2f, 1245.3f ),
		new Vector3( 863.3f, 68.9f, 1151.5f ),
		new Vector3( 723.4f, 77.9f, 1271.2f ),
		new Vector3( 986.6f, 77f, 1330f ),
		new Vector3( 963.8f, 57.1f, 1277.9f ),
		new Vector3( 976.5f, 52.4f, 1254.9f ),
		new Vector3( 543.3f, 70.3f, 853.3f ),
		new Vector3( 544.8f, 29.7f, 919f ),
		new Vector3( 265.2f, 53.4f, 916.6f ),
		new Vector3( 430.3f, 29.9f, 808.4f ),
		new Vector3( 526f, 25.6f, 770f ),
		new Vector3( 636.4f, 49.5f, 456.5f ),
		new Vector3( 617.5f, 49.4f, 331.9f ),
		new Vector3( 632.7f, 81.1f, 80.5f ),
		new Vector3( 677.2f, 62.6f, 136.8f ),
		new Vector3( 663.7f, 62.6f, 213.1f ),
		new Vector3( 759.6f, 34.8f, 191.9f ),
		new Vector3( 796.2f, 33.1f, 139.5f ),
		new Vector3( 758.8f, 51.6f, 71.4f ),
		new Vector3( 791.5f, 45.3f, 68.1f ),
		new Vector3( 707.6f, 38f, 403.1f ),
		new Vector3( 869.7f, 28f, 344.9f ),
		new Vector3( 795f, 37.7f, 224.7f ),
		new Vector3( 681.7f, 49.7f, 188.7f ), 
		new Vector3( 849.9f, 37.4f, 71.5f ),
		new Vector3( 840.1f, 31.9f, 110.7f ),
		new Vector3( 782.9f, 37.3f, 47f ), 
		"END 3",	// Rank 3 END	


		// RANK 4 PATH
		"RANK 4",
		new Vector3( 511.1f, 100.2f, 945.5f ),	// Bad Ass Casino
		new Vector3( 354.6f, 89.4f, 978.1f ),
		new Vector3( 361.2f, 109.1f, 1044.9f ),
		new Vector3( 283.8f, 105.9f, 951.2f ),
		new Vector3( 326f, 124.8f, 986.7f ),
		new Vector3( 1350.1f, 28.8f, 1266.3f ),
		new Vector3( 1417.5f, 33.1f, 1405.3f ),
		new Vector3( 1504.9f, 31.8f, 1442.4f ),
		new Vector3( 1583.4f, 14.6f, 1491.3f ),
		new Vector3( 1481.8f, 15f, 1544.6f ),
		new Vector3( 1421.5f, 12.4f, 1693.5f ),
		new Vector3( 1383.9f, 45f, 1806.6f ),
		new Vector3( 1428f, 81f, 1895.4f ),
		new Vector3( 1190.2f, 60.5f, 1517.8f ),
		new Vector3( 1305.7f, 17.2f, 1589.5f ),
		new Vector3( 1190.9f, 38.6f, 1733.6f ),
 		new Vector3( 1109.4f, 29.1f, 1736.2f ),
		new Vector3( 1019.3f, 13.6f, 1819f ),
		new Vector3( 922.4f, 13.9f, 1694.2f ),
		new Vector3( 1048.8f, 25.9f, 1579.7f ),
		new Vector3( 1142.8f, 32.3f, 1553.2f ),
		new Vector3( 1190.6f, 29.9f, 1431.8f ),
		"END 4",	// Rank 4 END


		// RANK 5 PATH
		"RANK 5",
 		new Vector3( 1530.7f, 32.6f, 1945.1f ),	// Casino Lot Troll
		new Vector3( 1504.5f, 32.6f, 1928.6f ),
		new Vector3( 1482.2f, 32.6f, 1909.1f ),
		new Vector3( 1852f, 35.6f, 1241.4f ),
		new Vector3( 1871f, 77.3f, 1094.6f ),
		new Vector3( 1861.5f, 60.5f, 1002.8f ),
		new Vector3( 1816.1f, 67f, 976.7f ),
		new Vector3( 1818.2f, 67f, 891.7f ),
		new Vector3( 1755.2f, 12.9f, 1053.4f ),
		new Vector3( 1860.1f, 83.2f, 903.6f ),
		new Vector3( 1839.3f, 41.9f, 810.7f ),
		new Vector3( 1903.2f, 55.2f, 883.6f ),
		new Vector3( 1946.9f, 13.9f, 1004.3f ), 
		new Vector3( 1893.9f, 85.5f, 1134.4f ),
		new Vector3( 1879.5f, 38.1f, 1180.6f ), 
		"END 5",	// Rank 5 END


		// RANK 6 PATH
		"RANK 6",
		new Vector3( 985.6f, 118.2f, 875.8f ), // Ditch 
		new Vector3( 955.2f, 89f, 845.2f ),
		new Vector3( 916.5f, 110.4f, 801f ), // End of Paths
		new Vector3( 1009.7f, 139.9f, 754.6f ),
		new Vector3( 1034.5f, 143.9f, 736f ), // Cliff
		new Vector3( 1003.5f, 142.4f, 708f ), // Cliff
		new Vector3( 853.6f, 136.5f, 503.9f ), // Trees
		new Vector3( 963.9f, 133.6f, 505.3f ),	// Trees
		new Vector3( 908f, 28.9f, 333f ),
		new Vector3( 858.2f, 20.1f, 420.5f ),
		new Vector3( 819.6f, 30.5f, 341.4f ), // Rocks
		new Vector3( 685.7f, 47.9f, 506.8f ), // Skulls
		new Vector3( 759.1f, 28f, 743.4f ), // Alien
		new Vector3( 804.3f, 44.8f, 566.7f ), // Warning Sign
		new Vector3( 923.1f, 25.1f, 649f ), // Swirly Pen
		new Vector3( 1175f, 12.1f, 487.9f ), // Big L
		new Vector3( 1130.3f, 21.1f, 494.3f ), // Marine
		new Vector3( 1229.5f, 27.6f, 800.5f ), // Surprised Kitteny
		new Vector3( 999f, 18.7f, 1027.1f ), // Gun
		"END 6",	// Rank 6 END


		// RANK 7 PATH
		"RANK 7",
 		new Vector3( 1285.7f, 36.8f, 1173f ),	// Mega Store
		new Vector3( 1337.1f, 50.3f, 1146.8f ), // Gambling Machines
		new Vector3( 1384.1f, 30.8f, 1191.8f ), // Deluxe Lounge
		new Vector3( 1516.3f, 36.3f, 1111.6f ), // Uni Resources
		new Vector3( 1520.6f, 24.8f, 1028.4f ), // Ammo
		new Vector3( 1321.2f, 28.8f, 1005.2f ), // Shady Alley (Front)
		new Vector3( 1279f, 24.7f, 986.5f ), // Shady Alley (On)
		new Vector3( 1235.4f, 18.8f, 893.7f ), // Shady Alley (Back)
		new Vector3( 1276.4f, 27.6f, 823.8f ), // Construction
		new Vector3( 1291.6f, 67.8f, 1084.2f ), // High Rise
		new Vector3( 1328.3f, 56.4f, 1126.7f ), // Neighborhood
		new Vector3( 1380.9f, 46.1f, 1043.8f ), // Alley Outback
		new Vector3( 1515.6f, 30.8f, 913.7f ), // Fence Ditch
		new Vector3( 1658.7f, 12.3f, 965.7f ), // Park Fountain
		new Vector3( 1553.3f, 62.3f, 690.4f ), // Beast
		new Vector3( 1463.4f, 12.7f, 591.1f ),  // Underpass
		new Vector3( 1490.8f, 38.9f, 737.2f ),  // Garage Opening
		"END 7",	// Rank 7 END


		// RANK 8 PATH
		"RANK 8",
 		new Vector3( 556.1f, 65.9f, 550.5f ),	// Trees
		new Vector3( 609.8f, 51.2f, 513.9f ),
		new Vector3( 573f, 26.4f, 657.5f ),
		new Vector3( 298.2f, 104.1f, 713.1f ),
		new Vector3( 282f, 97.8f, 684.6f ),		// Cave Trees
		new Vector3( 277.1f, 58.9f, 634.1f ),	// Cave Trees
		new Vector3( 377.4f, 43.5f, 605.7f ),	// Cave Trees
		new Vector3( 374.2f, 45.9f, 518.4f ),	// Cave Scrap Yard
		new Vector3( 358.4f, 35.6f, 535.8f ),	// Cave Scrap Yard
		new Vector3( 302.2f, 44f, 471.6f ),		// Cave Scrap Yard
		new Vector3( 307.7f, 37.7f, 348.1f ),
		new Vector3( 431.2f, 45.7f, 458f ),
		new Vector3( 509.1f, 57.3f, 467.2f ),
		new Vector3( 485.6f, 75.4f, 371.8f ),
		new Vector3( 464.2f, 85.9f, 346.6f ),
		new Vector3( 395.4f, 59f, 327.7f ),
		new Vector3( 412.6f, 108.5f, 287.3f ),
		new Vector3( 508.9f, 196.2f, 307.9f ), 	// Tower Ruins
		new Vector3( 553f, 234f, 365.3f ), 		// Tower Ruins
		"END 8",	// Rank 8 END


		// RANK 9 PATH
		"RANK 9",
 		new Vector3( 406.8f, 54.7f, 189.5f ),	// Cabin
		new Vector3( 346.3f, 55.1f, 152.2f ),
		new Vector3( 192.1f, 70.5f, 210f ),
		new Vector3( 155.5f, 82.3f, 200.1f ),
		new Vector3( 137.4f, 74.2f, 45.8f ),
		new Vector3( 56.3f, 142.4f, 91.6f ),	// Forest Edge
		new Vector3( 10.3f, 142.4f, 162.4f ),	// Forest Edge
		new Vector3( 146.5f, 48.4f, 748.7f ),
		new Vector3( 165.4f, 62.7f, 638.5f ),
		new Vector3( 87.5f, 82.4f, 551.9f ),
		new Vector3( 57.1f, 71.7f, 426f ),
		new Vector3( 142.6f, 52.3f, 286.9f ),
		new Vector3( 225.4f, 41.3f, 365.7f ),
		new Vector3( 162.5f, 58f, 581.1f ),
		new Vector3( 151.5f, 83f, 684.6f ),
		new Vector3( 119.4f, 128.6f, 830.3f ),	// Mountain Peak
		new Vector3( 93.9f, 128.9f, 826.1f ),	// Mountain Peak
		new Vector3( 60.1f, 100.7f, 890.3f ),	// Mountain Peak
		new Vector3( 92.6f, 20f, 990.2f ),		// Town Alley
		new Vector3( 38.1f, 15.3f, 986.6f ),	// Town Alley		
		"END 9",	// Rank 9 END


		// RANK 10 PATH
		"RANK 10",
 		new Vector3( 1693.1f, 14.5f, 579.6f ),	// Log Run
		new Vector3( 1872.6f, 28.2f, 425f ),
		new Vector3( 1843.2f, 12.9f, 152.2f ),
		new Vector3( 1683.2f, 11.8f, 117.9f ),
		new Vector3( 1716.2f, 38f, 155.6f ),
		new Vector3( 1709.2f, 69.3f, 209f ),
		new Vector3( 1702.8f, 69.6f, 177.7f ),
		new Vector3( 1755f, 136.2f, 255.8f ),	// Mountain Jump
		new Vector3( 1735.8f, 110.1f, 371.5f ),	// Mountain Jump
		new Vector3( 1734.9f, 100.8f, 355.5f ),	// Mountain Jump
		new Vector3( 1675.3f, 52.2f, 348.8f ),	// Mountain Jump
		new Vector3( 1622.2f, 11.7f, 323.3f ),
		new Vector3( 1613f, 12.8f, 401f ),
		new Vector3( 1701f, 43.8f, 456.5f ),
		new Vector3( 1703.9f, 46f, 484f ),
		new Vector3( 1607.4f, 51.9f, 537.4f ),
		new Vector3( 1536.6f, 13.8f, 532.9f ),
		"END 10",	// Rank 10 END


		// RANK 11 PATH
		"RANK 11",
		new Vector3( 1636.3f, 33.2f, 1917.3f ),	// Compound
		new Vector3( 1627.1f, 33.6f, 1868.6f ),
		new Vector3( 1845f, 14.6f, 1923.1f ),
		new Vector3( 1982.2f, 11.4f, 1812.7f ),
		new Vector3( 1948.3f, 31.3f, 1732.3f ),
		new Vector3( 1921.3f, 25f, 1769.3f ),
		new Vector3( 1902.4f, 28.6f, 1660.7f ),
		new Vector3( 1715.3f, 13.1f, 1654f ),
		new Vector3( 1651.7f, 14.5f, 1751.8f ),
		new Vector3( 1758.7f, 97.2f, 1725.4f ),	// Wood Cabin
		new Vector3( 1772.1f, 95.3f, 1703.4f ),	// Wood Cabin
		new Vector3( 1819f, 72.2f, 1859.2f ),	// East Area Ruins
		new Vector3( 1862.9f, 101.5f, 1855.7f ),	// East Ruins Wood
		new Vector3( 1900f, 134.7f, 1845.8f ),	// East Tower
		new Vector3( 1776.1f, 43.6f, 1816.1f ),	// Shack
		new Vector3( 1720.4f, 36.4f, 1823.7f ),	// Shack
		"END 11",	// Rank 11 END


		// RANK 12 PATH
		"RANK 12",
 		new Vector3( 564.2f, 23.3f, 1605.8f ),	// South Ranch
		new Vector3( 431f, 12.2f, 1596.5f ),
		new Vector3( 232.8f, 29.1f, 1767.5f ),
		new Vector3( 267.3f, 58f, 1801.4f ),
		new Vector3( 240.1f, 44.9f, 1840.9f ),
		new Vector3( 221.7f, 36.8f, 1845.1f ),
		new Vector3( 172.8f, 12f, 1848.5f ),
		new Vector3( 298.5f, 12.4f, 1928.4f ),
		new Vector3( 382.3f, 51.2f, 1874.7f ),
		new Vector3( 512.9f, 37.9f, 1904.3f ),
		new Vector3( 585.5f, 25.5f, 1861.8f ),
		new Vector3( 551.3f, 53.4f, 1828.8f ),
		new Vector3( 530.5f, 76.7f, 1782.8f ),	// Corral
		new Vector3( 475.6f, 95.3f, 1749.8f ),
		new Vector3( 420.4f, 166.7f, 1787.1f ),	// Fenced Around Ruins
		new Vector3( 366.5f, 163.4f, 1811.4f ),	// Fenced Around Ruins
		new Vector3( 353.2f, 164.2f, 1786.5f ),	// Fenced Around Ruins
		new Vector3( 389.1f, 153.6f, 1755.5f ),	// Fenced Around Ruins
		"END 12",
	});

    /// <summary>
    /// This uses the same "RANK n" / "END n" bracketing as dudePos, with ranks 1 to 12 in order, so
    /// the same scan can find a rank's drop points. Each rank here has fewer points than its path
    /// in dudePos. Rank 3, for example, has three.
    /// </summary>
    public static UnityScript.Lang.Array dropPos = new UnityScript.Lang.Array(new System.Object[]{
		// NOTES FOR THIS ARRAY...
		// ONLY SET X & Z VALUES BECAUSE Y IS MEASURED FROM GROUND LEVEL
		// MIN NUMBER OF CAR CRITICAL NODES = 4


		// Rank 1 Drop Points
		"RANK 1",
		// Paths	
		new Vector3( 784.2f, 18.9f, 1052.8f ),
		new Vector3( 720.7f, 21.5f, 1063.2f ),
		new Vector3( 690.5f, 21.8f, 1138.7f ),
		new Vector3( 624.2f, 22.5f, 1162.6f ),
		new Vector3( 694.6f, 18.3f, 1374.2f ),
		new Vector3( 734.1f, 13.8f, 1495.4f ),
		"END 1",	// Rank 1 END


		// Rank 2 Drop Points
		"RANK 2",
		// Paths
 		new Vector3( 532.4f, 20.1f, 1222.8f ),
		new Vector3( 509.6f, 21.3f, 1158.5f ),
		new Vector3( 494.3f, 21.2f, 1159.6f ),
		new Vector3( 497f, 21.2f, 1145.1f ),
		new Vector3( 480.6f, 21.6f, 1168.9f ),
		new Vector3( 332f, 22.8f, 1351.5f ),
		"END 2",	// Rank 2 END


		// Rank 3 Drop Points
		"RANK 3",
		// Paths
 		new Vector3( 524.4f, 45.9f, 212.5f ),
		new Vector3( 689.3f, 74.6f, 109.5f ),
		new Vector3( 746.4f, 34f, 280.1f ),
		"END 3",	// Rank 3 END


		// Rank 4 Drop Points
		"RANK 4",
		// Paths
		new Vector3( 1320.3f, 11.6f, 1834.3f ),
		new Vector3( 1467.9f, 71.6f, 1930.9f ),
		new Vector3( 432f, 67.2f,  1041f ),
		new Vector3( 939.8f, 40.9f, 1343f ),
		new Vector3( 951.3f, 84.3f, 1405.1f ),
		"END 4",	// Rank 4 END


		// Rank 5 Drop Points
		"RANK 5",
		// Paths
 		new Vector3( 1794.1f, 11.8f, 1246f ),
		new Vector3( 1911.8f, 36.9f, 958.8f ),
		new Vector3( 1875.7f, 32.3f, 792.4f ),
		new Vector3( 1793.2f, 11.7f, 927.6f ),
		"END 5",	// Rank 5 END


		// Rank 6 Drop Points
		"RANK 6",
		// Paths
 		new Vector3( 1123.9f, 21.4f, 857.5f ),
		new Vector3( 1174.9f, 22.6f, 642.6f ),
		new Vector3( 872.2f, 136f, 529.7f ), 	// Trees
		new Vector3( 1146.3f, 12.4f, 399.6f ),
		new Vector3( 818.6f, 76.9f, 461.4f ),	// Skull
		"END 6",	// Rank 6 END


		// Rank 7 Drop Points
		"RANK 7",
		// Paths
 		new Vector3( 1392.3f, 27.6f, 994.5f ),
		new Vector3( 1384.5f, 27.6f, 1025.5f ),
		new Vector3( 1084.2f, 156.7f, 742f ),
		new Vector3( 1044.4f, 23.6f, 1034.9f ),
		"END 7",	// Rank 7 END


		// Rank 8 Drop Points
		"RANK 8",
		// Paths
 		new Vector3( 382.4f, 37.2f, 418.6f ),
		new Vector3( 436.6f, 91f, 327.4f ),
		new Vector3( 254.3f, 40.3f, 433.1f ),
		new Vector3( 296.7f, 36.9f, 566f ),
		new Vector3( 573.8f, 53.9f, 597.8f ),
		"END 8",	// Rank 8 END


		// Rank 9 Drop Points
		"RANK 9",
		// Paths
 		new Vector3( 128.7f, 52.3f, 528.2f ),
		new Vector3( 174.2f, 42.5f, 498.8f ),
		new Vector3( 252f, 36.2f, 351.1f ),
		new Vector3( 116.2f, 52.8f, 106.3f ),
		new Vector3( 246.8f, 52.3f, 135.7f ),
		"END 9",	// Rank 9 END


		// Rank 10 Drop Points
		"RANK 10",
		// Paths
		new Vector3( 929.9f, 11.7f, 210.2f ),
		new Vector3( 880.9f, 31.1f, 221.8f ),
		new Vector3( 1145.4f, 12.5f, 362.7f ),
		new Vector3( 1640.2f, 15.5f, 219.5f ),
		"END 10",	// Rank 10 END


		// Rank 11 Drop Points
		"RANK 11",
		// Paths
		new Vector3( 1856.6f, 19.4f, 1785f ),
		new Vector3( 266.9f, 57.4f, 742.2f ),
		new Vector3( 254.9f, 48.8f, 755.7f ),
		new Vector3( 890.4f, 160.3f, 509.3f ),	// Jump Pad Mesa
		"END 11",	// Rank 11 END


		// Rank 12 Drop Points
		"RANK 12",
		// Paths
		new Vector3( 1845.9f, 81.1f, 1848.9f ),
		new Vector3( 401.8f, 84.5f, 53.5f ),
		new Vector3( 1330.1f, 80.8f, 1034.4f ),
		new Vector3( 572.8f, 40.1f, 1716.6f ),
		new Vector3( 294.1f, 41.6f, 1879.1f ),
		"END 12",	// Rank 12 END
	});

    /// <summary>
    /// This is a short rank 1 path in the same marker format as dudePos, so it can be read by the
    /// same scan. It has no "RANK 2" or later markers, so looking up any rank above 1 here finds no
    /// section.
    /// </summary>
    public static UnityScript.Lang.Array dudePosDebug = new UnityScript.Lang.Array(new System.Object[]{
	
		// RANK 1 PATH
		"RANK 1",
		new Vector3( 752.6f, 21f, 1059.4f),	// Location Parking 1
		new Vector3( 776.3f, 19.5f, 1044.9f),
		new Vector3( 759.8f, 20.5f, 1030.2f ),
		"END 1",	// Rank 1 END

	});

    /// <summary>
    /// This is the rank 1 drop-point counterpart of dudePosDebug and has the same layout as
    /// dropPos. Only rank 1 is present.
    /// </summary>
    public static UnityScript.Lang.Array dropPosDebug = new UnityScript.Lang.Array(new System.Object[]{
		// Rank 1 Drop Points
		"RANK 1",
		// Paths	
		new Vector3( 718.6f, 21.5f, 1067.5f ),
		new Vector3( 690.8f, 21.8f, 1137.7f ),
		new Vector3( 622.2f, 22.5f, 1168f ),
		"END 1",	// Rank 1 END

	});

    /// <summary>
    /// Unlike the rank arrays, this has no RANK markers. It holds 23 Vector3 positions followed by
    /// a single "END" string, so its Length is 24, and a loop running to Length reaches the string.
    /// A reader should stop at "END" or skip non-Vector3 elements. One x value is negative (-36.6).
    /// </summary>
    public static UnityScript.Lang.Array drinkPos = new UnityScript.Lang.Array(new System.Object[]{new Vector3(1313.6f, 53.5f, 1093.7f), new Vector3(1870.8f, 75, 1129.1f), new Vector3(1832.4f, 66.2f, 865), new Vector3(609.5f, 23.3f, 667.8f), new Vector3(160.8f, 42.5f, 496), new Vector3(91.1f, 43.5f, 336.5f), new Vector3(265, 38.7f, 411.5f), new Vector3(910.7f, 28, 567.3f), new Vector3(1071.8f, 100.8f, 701.6f), new Vector3(112.5f, 57, 788.3f), new Vector3(237.7f, 29.5f, 1764.1f), new Vector3(757.2f, 21.2f, 1347.4f), new Vector3(314.3f, 88.5f, 1032.8f), new Vector3( -36.6f, 146.6f, 34.8f), new Vector3(770.1f, 41.2f, 49.2f), new Vector3(1201.4f, 87.4f, 90.7f), new Vector3(1678.3f, 28.9f, 431.9f), new Vector3(1527.7f, 24.8f, 1028.6f), new Vector3(1844.6f, 33, 1681.5f), new Vector3(332.5f, 73.3f, 1364.8f), new Vector3(610.8f, 26.9f, 1159.6f), new Vector3(707.1f, 21.5f, 1066.5f), new Vector3(1099.8f, 14.7f, 1304.3f), "END"});

	/// <summary>
	/// Extends rankLevels at run time; until this runs, only the two literal thresholds exist.
	/// </summary>
	public void Main() 
	{
        // Each call appends 98 more thresholds to the shared static array, so this must run only
        // once per session. The loop variable starts at 2 but the first push lands at index 2, so
        // index i (for i >= 2) holds (i - 1) * 4000. For example, index 2 is 4000, index 5 is
        // 16000, and the last index, 99, is 392000. After one call, rankLevels holds 100 entries:
        // 0 and 2000 followed by these.
        for (int rank = 2; rank <= 99; rank++) rankLevels.Push((rank - 1) * 4000);
	}
}
