/*
 * Define the common shape of stored records: a row number with the last modifier and date, then a
 * typed id and name, then an added notice text.
 */
using System;

namespace App
{
    public interface IDataEntity
    {
        long row { get; set; }
        string modifier { get; set; }
        DateTime modified_date { get; set; }
    }

    public interface IDataEntity<TId> : IDataEntity
    {
        TId id { get; set; }
        string name { get; set; }
    }

    public interface INoticeEntity<TId> : IDataEntity<TId>
    {
        string notice { get; set; }
    }
}
