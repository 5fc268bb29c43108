/*
 * Entity for one track row; EF Core takes TrackId as its key by naming convention.
 */
namespace ChinookEntityLibrary
{
    public class Track
    {
        public int TrackId { get; set; }
        public string Name { get; set; }
    }
}
