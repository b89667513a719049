/// <summary>
/// A catalogue entry of Global.ChracterInfo: a grabber skin with its name, price and the gold bonus
/// percent that Global.GoldBonus adds while it is owned.
/// </summary>
public class SkinInfo {

	public string Name;
	public int Price;
	public int GoldBonus;

	public SkinInfo(string name, int price, int goldBonus){
		Name = name;
		Price = price;
		GoldBonus = goldBonus;
	}
}

public class Blitzcrank : SkinInfo {
	public Blitzcrank(string name, int price, int goldBonus) : base(name, price, goldBonus) {}
}

public class Thresh : SkinInfo {
	public Thresh(string name, int price, int goldBonus) : base(name, price, goldBonus) {}
}

public class Nautilus : SkinInfo {
	public Nautilus(string name, int price, int goldBonus) : base(name, price, goldBonus) {}
}

/// <summary>
/// An evade-mode hero: a name and a price, no gold bonus.
/// </summary>
public class DodgeCharacterInfo {

	public string Name;
	public int Price;

	public DodgeCharacterInfo(string name, int price){
		Name = name;
		Price = price;
	}
}
