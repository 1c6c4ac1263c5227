/*
 * A data holder with a creation date and nine fields of type object.
 */
using System;

namespace ExamRecords
{
    class ExamRecord
    {
        public DateTime CreatedDate;
        public object Owner, Tag, Source, Target, Payload, Status, Detail, Reference, Extra;

        public ExamRecord()
        {

        }
    }
}
