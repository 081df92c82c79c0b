/// <summary>
/// The lawyer's contract types 1 to 3 match the lawyer's tabs (publishing, distribution,
/// online); a commissioned work is listed with the publishing contracts.
/// </summary>
public enum ContractType
{
    Publisher = 1,
    Distribution = 2,
    Online = 3,
    PublisherJob = 4
}
