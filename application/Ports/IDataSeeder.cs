/*
 * Contract for one asynchronous call that seeds the referential data.
 */
namespace Lordetro.Aquadvanced.Worksites.Application.Ports;

public interface IDataSeeder
{
    Task SeedReferentialDataAsync();
}
