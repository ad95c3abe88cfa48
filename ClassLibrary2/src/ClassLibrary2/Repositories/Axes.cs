/*
 * One axle reading that belongs to a single measurement through MeasurementsId and its
 * Measurements navigation property.
 */
namespace ClassLibrary2.Repositories
{
    public class Axes
    {
        public int Id { set; get; }
        public string Name { set; get; }
        public int Value { set; get; }
        public int MeasurementsId { set; get; }
        public virtual Measurements Measurements { set; get; }
    }
}
