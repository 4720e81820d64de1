/*
 * Builds a 144-tile Mahjong set as one BrandPlayer, puts it in random order, and supplies a
 * console demo plus drawn tile pictures and sounds. TileDeck appends tiles suit by suit in
 * BuildDeck; ShufflePlayer then draws a random permutation of indexes and copies the tiles into a
 * fresh BrandPlayer in that order. GetPlayer hands out the current list, so BuildDeck and then
 * ShufflePlayer must run first. GameDemo runs that sequence, passes the result through
 * HandArranger and PlayerDealer, and prints each stage. BrandImages draws every tile face or back
 * with GDI+ and returns an embedded silent WAV for every sound.
 */
using System;
using System.Collections;
using Mahjong.Brands;

//Mahjongの牌を並び変える
public sealed class TileDeck
{
	/// <summary>
	/// Reseeded on each CreateShuffleList call; AdjustRandom draws from this same instance, so it
	/// must be set before the fill loop starts.
	/// </summary>
	private Random rand; //乱数クラス
    /// <summary>
    /// Tile list that BuildDeck appends to and ShufflePlayer replaces with a reordered copy.
    /// </summary>
    private Mahjong.Players.BrandPlayer data;		   //マージャン全牌のデータ
    private int  flowerNumbers;       //花牌の数字の種類
	private int  flowerColors;       //花牌の色の種類
    private int  ropeNumbers;     //索子の数字の種類
	private int  ropeColors;       //索子の色の種類
    private int  tubeNumbers;     //筒子の数字の種類
	private int  tubeColors;       //筒子の色の種類
    private int  tenThousandNumbers;     //万子の数字の種類
	private int  tenThousandColors;       //万子の色の種類
    private int  wordNumbers;    //字牌の数字の種類
	private int  wordColors;       //字牌の色の種類
    /// <summary>
    /// Permutation of 0.._tileTotal-1 from the last CreateShuffleList call; entry i names the
    /// source index placed at position i.
    /// </summary>
    private ArrayList _shuffleList; //並び替え順
    private ArrayList _shuffleList2;
    private ArrayList _shuffleList3;
    private ArrayList _shuffleList4;
    private ArrayList _keyLetterList;
    private ArrayList _wordBrandList; 
    private int _tileTotal;
    public TileDeck()
    {
    	data = new Mahjong.Players.BrandPlayer();
    	flowerNumbers = 8;
    	flowerColors = 1;
    	ropeNumbers = 9; //一ソーから九ソー
    	ropeColors = 4;
    	tubeNumbers = 9; //筒子
    	tubeColors = 4;
    	tenThousandNumbers = 9; //万子は一万から九万
    	tenThousandColors = 4;  //万子は四色ある
    	wordNumbers = 7;  //字牌の場合
    	wordColors = 4;  //字牌の色の種類
    	InitializeLists();
        _tileTotal = (flowerNumbers * flowerColors)+(ropeNumbers*ropeColors)+(tenThousandNumbers*tenThousandColors)+(tubeNumbers*tubeColors)+(wordNumbers*wordColors);
    }
    /// <summary>
    /// Appends one full set in the order flowers, ropes, ten-thousands, tubes, words; a second call
    /// would append another set, more tiles than the shuffle permutation covers.
    /// </summary>
    public void BuildDeck()
    {
        AddFlowerTiles();
        AddRopeTiles();
        // Count per suit is numbers × colours: 8×1 + 9×4 + 9×4 + 9×4 + 7×4 = 8 + 36 + 36 + 36 + 28
        // = 144, which sizes the shuffle permutation.
        AddTenThousandTiles();
        AddTubeTiles();
        AddWordTiles();
    }
    public void ShufflePlayer()
    {
        CreateShuffleList();
        Mahjong.Players.BrandPlayer tmp = new Mahjong.Players.BrandPlayer( );  //暫定的に入れるデータ
        // Position i takes the tile at source index _shuffleList[i], e.g. if _shuffleList[0] is
        // 37, tile 37 comes first; the loop reads _shuffleList up to data.GetCount(), so data must
        // hold at most _tileTotal tiles.
        for( int i=0 ; i < data.GetCount() ; i++ )
        {
            tmp.AddBrand(data.GetBrand((int)(this._shuffleList[i]))); //配列の再配置
        }
        // data now refers to the new object; references handed out earlier by GetPlayer still
        // point to the previous one.
        data = tmp;  //本来の変数にtmpのデータをコピー
    }
    private void AddFlowerTiles()
    {
        //花牌を追加してゆく
        for( int j=0 ; j < flowerColors ; j++ )
        {
            for( int i=0 ; i < flowerNumbers ; i++ )
            {
                // Numbers are 1-based (i from 0 to 7 gives 1 to 8); the outer loop only repeats
                // the run per colour, since j is never passed to the tile.
                data.AddBrand(new FlowerBrand( i+1 ));
            }
        }
    }
    private void AddRopeTiles()
    {
        //索子と呼ばれる牌を並んでゆく
        for( int j=0 ; j < ropeColors ; j++ )
        {
            for( int i=0 ; i < ropeNumbers ; i++ )
            {
                data.AddBrand(new RopeBrand( i+1 ));
            }
        }
    }
    private void AddTubeTiles()
    {
        //筒子牌の追加
        for( int j=0 ; j < tubeColors ; j++ )
        {
            for( int i=0 ; i < tubeNumbers ; i++ )
            {
                data.AddBrand(new TubeBrand( i+1 ));
            }
        }
    }
    private void AddTenThousandTiles()
    {
        //万子を追加してゆく
        for( int j=0 ; j < tenThousandColors ; j++ )
        {
            for( int i=0 ; i < tenThousandNumbers ; i++ )
            {
                data.AddBrand(new TenThousandBrand( i+1 ));
            }
        }
    }
    private void AddWordTiles()
    {
        //字牌を追加してゆく
        for( int j=0 ; j < wordColors ; j++ )
        {
            for( int i=0 ; i < wordNumbers ; i++ )
            {
                data.AddBrand(new WordBrand( i+1 ));
            }
        }
    }
    //並び替えた結果をデバッグで見る
    public void PrintShuffledOrder()
    {
        // Draws a fresh permutation, replacing the one ShufflePlayer used; the sorted printout
        // should read 0 through 143 once each, showing no index was repeated or skipped.
        CreateShuffleList();
        System.Console.WriteLine("並び替えた結果"); 
        for(int i=0 ; i < this._shuffleList.Count; i++)
        {
            System.Console.Write("{0} ", this._shuffleList[i]); 
        }
        this._shuffleList.Sort();
        System.Console.WriteLine("ソートした結果"); 
        for(int i=0 ; i < this._shuffleList.Count ; i++)
        {
            System.Console.Write("{0} ", this._shuffleList[i]); 
        }
    }
    private void CreateShuffleList()
    {
    	// The cast applies to Ticks before the %, so the low 32 bits may be negative; Random
    	// accepts negative seeds.
    	rand = new Random((int)DateTime.Now.Ticks % int.MaxValue);
    	_shuffleList = new ArrayList();	
    	// Adding exactly Capacity items never grows the list, so Capacity stays 144 and serves as
    	// both the loop bound and the rand.Next range.
    	this._shuffleList.Capacity = _tileTotal;
    	//乱数を発生させ配列に入れる
    	for(int i=0 ; i < this._shuffleList.Capacity; i++)
    	{
    		//疑似乱数振って入れてゆく
    		this._shuffleList.Add(AdjustRandom(rand.Next(this._shuffleList.Capacity)));
    	}
    }
    /// <summary>
    /// Returns the field itself, not a copy, so changes made by the caller show up in the deck.
    /// </summary>
    public Mahjong.Players.BrandPlayer GetPlayer()
    {
        //元の情報を返す
        return data;
    }
    //疑似乱数の補正
    private int AdjustRandom(int random)
    {
        //重複要素チェックしつつ、被ったら再抽選
        while(this._shuffleList.Contains(random))
        {
            random = rand.Next(this._shuffleList.Capacity);
        }
        return random;
    }
    public void InitializeLists()
    {
        this._shuffleList2 = new ArrayList();
        InitShuffleList2();
        this._shuffleList3 = new ArrayList();
        InitShuffleList3();
        this._shuffleList4 = new ArrayList();
        InitShuffleList4();
        this._keyLetterList = new ArrayList();
        InitKeyLetterList();
        this._wordBrandList = new ArrayList();
        InitWordBrandList();
    }
    public int GetTileTotal()
    {
        return _tileTotal;
    }
    private void InitShuffleList2()
    {
    }
    private void InitShuffleList3()
    {
    }
    private void InitShuffleList4()
    {
    }
    private void InitKeyLetterList()
    {
    }
    private void InitWordBrandList()
    {
    }
}
//牌並べのテスト
internal sealed class GameDemo
{
    public GameDemo()
    {
        Mahjong.Players.BrandPlayer brandHand = new Mahjong.Players.BrandPlayer(); //手牌
        Mahjong.Players.BrandPlayer[] playerHand = new Mahjong.Players.BrandPlayer[4]; //プレイヤー
        //牌を並び替える
        TileDeck deck = new TileDeck();
        deck.BuildDeck();
        // BuildDeck must come first; shuffling before it produces an empty list.
        deck.ShufflePlayer();
        brandHand = deck.GetPlayer(); 
        //並べ終わったものをチェックしてゆく
        System.Console.WriteLine("スタック数は(ShuffleCard)-----------{0}" , brandHand.GetCount());
        PrintHand( brandHand ,"ShaffleCard");
        //実際にクラスで並び替える
        Mahjong.Players.BrandPlayer arranged = new HandArranger( brandHand ).GetArrangedHand();
        PrintHand( arranged , "CreateCard");
        //分割してゆくこれが麻雀のメインロジック
        PlayerDealer dealer = new PlayerDealer( 16 , brandHand );
        dealer.DealTiles();
        //ここで返す値
        playerHand = dealer.GetPlayers();
        //分割終わったメージャン牌を表示する
        PrintHand(playerHand);
        //グランドテスト
        Mahjong.Players.BrandPlayer regathered = new Mahjong.Players.BrandPlayer();
      	// Gathers every player's tiles, then whatever brandHand still holds, so the DiscardStack
      	// count can be checked against the ShuffleCard count printed earlier.
      	foreach( Mahjong.Players.BrandPlayer p in playerHand )
        {
            for(int i=0 ; i < p.GetCount() ; i++)
            {
                regathered.AddBrand( p.GetBrand(i) );
            }
        }
        for(int i=0 ; i < brandHand.GetCount() ; i++)
        {
            regathered.AddBrand( brandHand.GetBrand(i) );
        }
        regathered = new HandArranger( regathered ).GetArrangedHand();
        System.Console.WriteLine("スタック数は(DiscardStack)-----------{0}" , regathered.GetCount());
        PrintHand( regathered ,"DiscardStack");
    }
    private void PrintHand(Mahjong.Players.BrandPlayer[] hands)
    {
        for(int i=0 ; i < hands.Length ; i++)
        {
            // Players are named 1 to 4 rather than by their zero-based index.
            int number = i + 1;
            PrintHand( hands[i] , number.ToString() );
        }
    }
    private void PrintHand(Mahjong.Players.BrandPlayer hand , string name)
    {
        System.Console.WriteLine("プレイヤー手牌は {0}" , name );
        PrintHand(hand.GetIterator());
    }
    private void PrintHand(BrandEnumerable iterator)
    {
        while(iterator.hasNext())
        {
            // Each element is cast to IPositioned, so a list holding any other type throws
            // InvalidCastException here.
            IPositioned brand = (IPositioned)iterator.getNext();
            System.Console.Write("{0} {0}" , brand.GetName() , brand.GetName());
        }
    }
}
//イメージを返す
internal static class BrandImages
{
	public static System.Drawing.Image GetImage( string card )
	{
		return null;
	}
	public static System.Drawing.Image GetBrandImage(IPositioned brand)
	{
		// Every branch, including default, calls DrawTile, so the picture depends only on the
		// tile's own state, not on which case matched.
		switch(brand.GetName())
		{
			case "Flower":
				return DrawTile(brand);
			case "Rope":
				return DrawTile(brand);
			case "Tube":
				return DrawTile(brand);
			case "TenThousand":
				return DrawTile(brand);
			default:
				return DrawTile(brand);
		}
	}
	public static System.IO.UnmanagedMemoryStream GetBrandStream(IPositioned brand)
	{
		// Every branch returns Silence, so each tile yields the same silent sound.
		switch(brand.GetName())
		{
			case "Flower":
				return Silence();
			case "Rope":
				return Silence();
			case "Tube":
				return Silence();
			case "TenThousand":
				return Silence();
			default:
				return Silence();
		}
	}
	//牌の絵が無いので、仮の絵を描く: 裏は一色、表は種類と数字
	private static System.Drawing.Image DrawTile(IPositioned brand)
	{
		// Size comes from application settings, so every tile image shares one width and height.
		int w = Mahjong.Properties.Settings.Default.image_w;
		int h = Mahjong.Properties.Settings.Default.image_h;
		System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(w, h);
		using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
		{
			// A face-down tile gets only a plain back; returning inside the using block still
			// disposes the Graphics.
			if (!brand.IsVisible())
			{
				g.Clear(System.Drawing.Color.Chocolate);
				// An outline drawn with a pen is one pixel wider and taller than its size, so w-1
				// and h-1 keep it inside the bitmap, e.g. 0 to 39 when w is 40.
				g.DrawRectangle(System.Drawing.Pens.SaddleBrown, 0, 0, w - 1, h - 1);
				return bitmap;
			}
			g.Clear(System.Drawing.Color.Ivory);
			g.DrawRectangle(System.Drawing.Pens.DimGray, 0, 0, w - 1, h - 1);
			string kind = brand.GetKind();
			string text;
			System.Drawing.Brush brush;
			// Kind is matched against strings from settings; any kind that matches none of them
			// falls back to the tile name in black.
			if (kind == Mahjong.Properties.Settings.Default.Flower)
			{
				// The newline puts the suit label and the number on two lines, centred by the
				// StringFormat below.
				text = "Flw\n" + brand.GetNumber();
				brush = System.Drawing.Brushes.DarkMagenta;
			}
			else if (kind == Mahjong.Properties.Settings.Default.Characters)
			{
				text = "Wan\n" + brand.GetNumber();
				brush = System.Drawing.Brushes.DarkRed;
			}
			else if (kind == Mahjong.Properties.Settings.Default.Bamboos)
			{
				text = "Rope\n" + brand.GetNumber();
				brush = System.Drawing.Brushes.DarkGreen;
			}
			else if (kind == Mahjong.Properties.Settings.Default.Dots)
			{
				text = "Tube\n" + brand.GetNumber();
				brush = System.Drawing.Brushes.DarkBlue;
			}
			else
			{
				text = brand.GetName();
				brush = System.Drawing.Brushes.Black;
			}
			using (System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 7f))
			using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
			{
				format.Alignment = System.Drawing.StringAlignment.Center;
				format.LineAlignment = System.Drawing.StringAlignment.Center;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
				g.DrawString(text, font, brush, new System.Drawing.RectangleF(0, 0, w, h), format);
			}
		}
		// The Font, StringFormat and Graphics are disposed here, but the bitmap is not; the caller
		// owns it.
		return bitmap;
	}
	//音が無いので、埋め込んだ無音の WAV を返す
	private static System.IO.UnmanagedMemoryStream Silence()
	{
		// Each call opens a new stream that the caller should dispose; the lookup returns null
		// when no resource has exactly this name.
		return (System.IO.UnmanagedMemoryStream)typeof(BrandImages).Assembly.GetManifestResourceStream("silence.wav");
	}
}
