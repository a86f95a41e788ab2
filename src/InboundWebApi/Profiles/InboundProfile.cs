/*
 * Defines an AutoMapper mapping from TableInput to InboundSupply and leaves UserId and
 * NewDocNumber unmapped.
 */
using AutoMapper;
using SelroTro.MotoDB.InboundManagement.Models;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Profiles
{
    internal class InboundProfile : Profile
	{
		public InboundProfile()
		{
			CreateMap<TableInput, InboundSupply>()
				.ForMember(m => m.DocumentNumber, opt => opt.MapFrom(exp => exp.DocumentNumber))
				.ForMember(m => m.UserId, opt => opt.Ignore())
				.ForMember(m => m.NewDocNumber, opt => opt.Ignore())
				.ForMember(m => m.ItemsToSaves, opt => opt.MapFrom(src => src.Prefix.Select(option => option).FirstOrDefault()));
		}
	}
}
