namespace EntradaNF
{
    partial class NFsaida
    {
    }
}
