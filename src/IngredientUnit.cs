/// <summary>
/// Four units for ingredient amounts, with implicit values 0 through 3.
/// </summary>
public enum IngredientUnit
{
	Spoon,
	Cup,
	Bowl,
	Piece
}
