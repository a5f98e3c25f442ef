<%-- 代替 Web 服务 WSLZDalzip.asmx 的替身（stand-in for the WSLZDal web service）；代码在 WSLZDalzip.asmx.cs --%>
<%@ WebService Language="C#" CodeBehind="WSLZDalzip.asmx.cs" Class="WSLZDalStandIn.WSLZDalZip" %>
