/*
 * Lets a type write its own fields to, and read them back from, a shared BinarySerializer.
 */
namespace App
{
    public interface IBinarySerializable
    {
        void serialize(BinarySerializer serializer);
        void deserialize(BinarySerializer serializer);
    }
}
