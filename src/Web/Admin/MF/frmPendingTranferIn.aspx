<%@ Page Language="C#" %>
<!DOCTYPE html>
<html><head><title>Pending Transfer In</title></head><body><h3>Pending Transfer In</h3></body></html>
