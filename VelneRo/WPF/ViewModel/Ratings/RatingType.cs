/*
 * Two rating kinds: ColumnRating is 0 and GeneralRating is 1.
 */
namespace BELTARIA.Studio.WPF.ViewModel.Ratings
{
    public enum RatingType
    {
        ColumnRating,
        GeneralRating,
    }


}
