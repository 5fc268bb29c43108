/*
 * Queries the Chinook entity context for tracks whose names start with a given prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinookEntityLibrary;

namespace Lesson10
{
    public class TrackManager
    {
        public List<Track> GetTracksByFirstLetter(string firstLetter)
        {
            List<Track> aTrackList = new List<Track>();
            using (ChinookEntities aChinookEntities = new ChinookEntities())
            {
                // Lowercasing both sides makes the match case-insensitive; ToList runs the query
                // before the context is disposed.
                aTrackList = aChinookEntities.Tracks.Where(t => t.Name.ToLower().StartsWith(firstLetter.ToLower())).ToList();
            }
            return aTrackList;
        }
    }
}
